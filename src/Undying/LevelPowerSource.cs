/*
 * Saved power source record with an on flag; isFixed is computed and always true.
 */
using System;
using Undying.Actor;

namespace Undying
{
    
    [Serializable]
    public class LevelPowerSource : GameActor
    {
        public bool isOn;
        public bool isFixed => true;
    }
}
