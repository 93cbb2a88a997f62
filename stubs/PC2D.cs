// Stand-in for the PC2D platformer package: SpriteDebug (debug drawing, nothing to draw here) and
// PlatformerMotor2D, which keeps the ladder zone it is given.
using UnityEngine;

namespace PC2D
{
    public class SpriteDebug : MonoBehaviour
    {
        public virtual void OnTriggerEnter2D(Collider2D o) { }
        public virtual void OnTriggerStay2D(Collider2D o) { }
    }

    public class PlatformerMotor2D : MonoBehaviour
    {
        public enum LadderZone { Top, Middle, Bottom }

        public LadderZone ladderZone;
        public void SetLadderZone(LadderZone zone) => ladderZone = zone;
    }
}
