namespace abstractState
{
    /// <summary>
    /// Ascend inherits StateBase and adds nothing, so it has no depth-band check.
    /// </summary>
    public class Ascend:StateBase
    {
    }
}
