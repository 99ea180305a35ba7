/*
 * Contract for things that grow over time steps, given rain and a speed scale.
 */
namespace Undying.Actor
{
    public interface IGrowable {
        bool GrowWhenRaining { get; }
        uint LastGrowUpdateTimeStamp { get; set; }
        void Grow( uint deltaTime, uint currentTime, bool raining, float growSpeedScale );
    }
}
