namespace abstractState
{
    /// <summary>
    /// Empty base type shared by movement states; it declares no members, so subclasses add their
    /// own behaviour.
    /// </summary>
    public class StateBase
    {

    }
}
