using Game.Descriptor.Meta;
using Lib.Core.Logging;
using Lib.Engine.Descriptor;

namespace Game
{
	/// <summary>
	/// Registers the game's own descriptor types with DescrManager, so that their files load by
	/// type name; run at start with the data's base path and again after a reload recreates the
	/// DescrManager.
	/// </summary>
	public static class Registration
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(Registration));

		public static string BasePath { get; private set; }

		public static void Init(string basePath)
		{
			BasePath = basePath;
			log.Info("Registration base path: ", basePath);
			RegisterDescriptors();
		}

		public static void RegisterDescriptors()
		{
			DescrManager.RegisterType<DataManagerOverridesDescr>("DataManagerOverridesDescr");
			DescrManager.RegisterType<MetaObjectDescr>("MetaObjectDescr");
			DescrManager.RegisterType<SlotDescr>("SlotDescr");
		}

		/// <summary>Registration happens at once, so no frame has anything left to do.</summary>
		public static void Update()
		{
		}
	}
}
