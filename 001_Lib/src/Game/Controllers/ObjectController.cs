using Lib.Core.Process;
using Lib.Engine.GameData;

namespace Game.Controllers
{
	/// <summary>
	/// One object that a GameController made for a kind: it knows its id and the data store path
	/// of its instance data.
	/// </summary>
	public class ObjectController : Disposable
	{
		private string mId;
		private string mFullContextStr;

		public string Id { get { return mId; } }
		public string FullContextStr { get { return mFullContextStr; } }

		/// <summary>
		/// The instance's node in the data store, made on first use.
		/// </summary>
		public Context CurrentContext { get { return mFullContextStr == null ? null : Context.Root.Get(mFullContextStr); } }

		internal void SetId(string id)
		{
			mId = id;
		}

		protected internal void SetContext(string context)
		{
			mFullContextStr = context;
		}
	}
}
