using Lib.Core.Math;
using Lib.Core;
using UnityEngine;
using Game.Entity.Combat;
using Game.Controllers.Interfaces;

namespace Game.Utils
{
    /// <summary>
    /// Class that represents a Firing Arc
    /// </summary>
    public class FireArc : TaldevexObject
    {
	    /// <summary>
	    /// Init fills every field; a new instance is all zeros until then.
	    /// </summary>
	    public FireArc() {}

		public void Init(ICombatEntity owner, IWeaponComponentController component)
		{
			float arc;
			// A missing arc value means the weapon fires all round.
			if(!component.CurrentContext.TryGetValue("arc", out arc))
				arc = 360;
			
			// 360 degrees is special cased for the shader in the
			// range render are -- it has no fire arcs at all
			if(arc >= 360)
			{
				// A cosa of -1 accepts every direction, since every dot product is at least -1.
				cosa = -1;
				dirx = 1;
				diry = 0;
				leftEdgeX = -1;
				leftEdgeY = 0;
				rightEdgeX = -1;
				rightEdgeY = 0;
			}
			else 
			{
				arc = MathUtils.ToRadians(arc);
				// Stores the cosine of half the arc; a direction lies inside the arc when its dot
				// product with dir is at least cosa. Example: a 90 degree arc gives cos 45
				// degrees, about 0.707.
				cosa = Mathf.Cos(arc * 0.5f);
				float rotation = owner.GetServerRotation();

				float direction;
				if(!component.CurrentContext.TryGetValue("direction", out direction))
					direction = 0;

				// The mount direction is relative to the owner's rotation; rotation is added as
				// radians without conversion.
				float rad = MathUtils.ToRadians(direction) + rotation;
				dirx = Mathf.Cos(rad);
				diry = Mathf.Sin(rad);
				// The edges sit half an arc on each side of the facing.
				leftEdgeX = Mathf.Cos(rad - arc * 0.5f);
				leftEdgeY = Mathf.Sin(rad - arc * 0.5f);
				rightEdgeX = Mathf.Cos(rad + arc * 0.5f);
				rightEdgeY = Mathf.Sin(rad + arc * 0.5f);
			}
			
			Vector2 pos = owner.GetServerPos();
			x = pos.x;
			y = pos.y;
			ownerRadius = owner.GetServerRadius();
			minRange = component.RangeMin;
			maxRange = component.RangeMax;
        }

        /// <summary>
        /// Cosine of half the arc angle.
        /// </summary>
        public float cosa;

        /// <summary>
        /// Arc location the x cord.
        /// </summary>
        public float x;

        /// <summary>
        /// Arc location the y cord.
        /// </summary>
        public float y;

        /// <summary>
        /// Radius of the owner of the arc.
        /// </summary>
        public float ownerRadius;

        /// <summary>
        /// normalised vector
        /// </summary>
        public float dirx;
        public float diry;

        /// <summary>
        /// normalised vector
        /// </summary>
        public float leftEdgeX;
        public float leftEdgeY;

        /// <summary>
        /// normalised vector
        /// </summary>
        public float rightEdgeX;
        public float rightEdgeY;

        /// <summary>
        /// Minimum Range the arc extends
        /// </summary>
        public float minRange;

        /// <summary>
        /// Maximum Range the arc extends.
        /// </summary>
        public float maxRange;
    }
}
