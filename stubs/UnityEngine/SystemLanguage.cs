// Stands in for UnityEngine.SystemLanguage: the device languages that the code names.
namespace UnityEngine
{
	public enum SystemLanguage
	{
		Chinese,
		ChineseSimplified,
		English,
		French,
		German,
		Italian,
		Japanese,
		Korean,
		Portuguese,
		Russian,
		Spanish,
		Turkish
	}
}
