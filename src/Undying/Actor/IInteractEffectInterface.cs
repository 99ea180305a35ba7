/*
 * Pairs a sender that emits an effect as an integer code with a receiver that takes
 * InteractEffectType.
 */
namespace Undying.Actor
{
    public interface IInteractEffectSender
    {
        void InteractEffectSend( int type );
    }

    public interface IInteractEffectReceiver
    {
        void InteractEffectReceive( InteractEffectType type );
    }
}
