using UnityEngine;

namespace Game.Entity.Combat
{
	/// <summary>
	/// A shown battle object as the server places it: position, facing in radians and radius.
	/// </summary>
	public interface ICombatEntity
	{
		Vector2 GetServerPos();
		float GetServerRotation();
		float GetServerRadius();
	}
}
