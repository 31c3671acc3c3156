/*
 * Abstract StateBase subclass giving its subclasses a depth-band check that prints a debug
 * message.
 */
namespace abstractState
{
    public abstract class Scend:StateBase
    {
        protected void checkDepthBand()
        {
            // Output goes to the .NET Micro Framework debug channel.
            Microsoft.SPOT.Debug.Print("Checking depth band");
        }
    }
}
