// Stands in for UnityEngine.WWWForm: fields added in turn, sent as a URL-encoded form body.
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		private readonly StringBuilder mBody = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (mBody.Length > 0)
			{
				mBody.Append('&');
			}
			mBody.Append(System.Uri.EscapeDataString(fieldName)).Append('=').Append(System.Uri.EscapeDataString(value ?? ""));
		}

		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(mBody.ToString()); }
		}
	}
}
