// Stands in for UnityEngine.ScriptableObject, ISerializationCallbackReceiver, AnimationCurve/Keyframe
// (evaluated for real, linear between keys, clamped at the ends) and TooltipAttribute.
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
	}

	public interface ISerializationCallbackReceiver
	{
		void OnBeforeSerialize();
		void OnAfterDeserialize();
	}

	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;

		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys = new Keyframe[0];

		public AnimationCurve() { }
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public float Evaluate(float time)
		{
			if (keys == null || keys.Length == 0) { return 0f; }
			if (time <= keys[0].time) { return keys[0].value; }
			for (int i = 1; i < keys.Length; i++)
			{
				if (time <= keys[i].time)
				{
					// This stub is linear between keys, while Unity follows each key's tangents.
					float t = (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
					return Mathf.Lerp(keys[i - 1].value, keys[i].value, t);
				}
			}
			return keys[keys.Length - 1].value;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
		public readonly string tooltip;
	}
}
