// REPLACEMENT for the outside asset Area730.PositionSystem (not the asset): only the members that
// GameController reads. The lap a car is on and the laps of a race, set in the scene.
using UnityEngine;

namespace Area730.PositionSystem
{
    public class CarHandler : MonoBehaviour
    {
        public int currentLap;
    }

    public class RoadPositionSystem : MonoBehaviour
    {
        public int numbersOfLaps;
    }
}
