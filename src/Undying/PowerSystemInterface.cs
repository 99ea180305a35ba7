/*
 * Contracts for power sources that report and spend their remaining power, and for resource points
 * flagged for inclusion in resource info.
 */
namespace Undying
{
    public interface IPowerSource
    {
        bool CanProvidePower { get; }
        float RemainingPower { get; }
        void CostPower( float value );
    }

    public interface IResourcePoint
    {
        bool IncludedInResourceInfo { get; }
    }
}
