/*
 * Generic key/value pair with public fields, plus two serializable closed versions whose pairs
 * Unity can store and edit.
 */
namespace Lib.Engine.Components
{
	using System;
	using Lib.Core;
	using Lib.Core.Process;

	public class EditorKeyValuePair<K, V> : TaldevexObject
	{
		public K Key;
		public V Value;
	}

	[Serializable]
	public class EditorIntStringPair : EditorKeyValuePair<int, string> { }
	[Serializable]
	public class EditorStringColorPair : EditorKeyValuePair<string, UnityEngine.Color> { }
}
