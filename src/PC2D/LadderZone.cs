/*
 * Marks a trigger area as a ladder zone: any PlatformerMotor2D entering or staying inside is given
 * this zone's value, after the SpriteDebug base handling runs.
 */
using UnityEngine;

namespace PC2D
{
	public class LadderZone : SpriteDebug
	{
		public PlatformerMotor2D.LadderZone zone;

		public override void OnTriggerEnter2D(Collider2D o)
		{
			base.OnTriggerEnter2D(o);
			PlatformerMotor2D component = o.GetComponent<PlatformerMotor2D>();
			if (component)
			{
				component.SetLadderZone(this.zone);
			}
		}

		public override void OnTriggerStay2D(Collider2D o)
		{
			base.OnTriggerStay2D(o);
			PlatformerMotor2D component = o.GetComponent<PlatformerMotor2D>();
			if (component)
			{
				component.SetLadderZone(this.zone);
			}
		}
	}
}
