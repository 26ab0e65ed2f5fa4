using System;
using System.ComponentModel;
using System.Globalization;
using Lib.Core.Utils;

namespace Lib.Core.Converter
{
	/// <summary>
	/// Type converter that builds a T from its text form through IFromString, so a JSON string
	/// can stand for a whole struct, e.g. "0,0,0.5,0.5,0,0" for a sprite.
	/// </summary>
	public class FromStringOfConverter<T> : TypeConverter where T : IFromString, new()
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			var str = value as string;
			if (str == null)
			{
				return base.ConvertFrom(context, culture, value);
			}
			IFromString result = new T();
			result.FromString(str);
			return result;
		}
	}
}
