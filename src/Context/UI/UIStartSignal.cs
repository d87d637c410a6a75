/*
 * Empty, argument-free signal type that UIContext uses as its start signal.
 */
namespace com.bribevex.Context.UI
{
    public class UIStartSignal : strange.extensions.signal.impl.Signal
    {

    }
}
