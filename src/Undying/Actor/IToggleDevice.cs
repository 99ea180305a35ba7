/*
 * A powered device that can be switched on and off, with a separate interact ID for each
 * direction.
 */
namespace Undying.Actor
{
    public interface IToggleDevice : IDevice {
        bool IsOn { get; }
        bool HasPower { get; }
        bool CanToggle { get; }

        void Toggle();

        string TurnOnInteractId { get; }
        string TurnOffInteractId { get; }
    }
}
