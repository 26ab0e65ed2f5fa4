using System;
using Lib.Engine.GameData;

namespace Game.Controllers.Base
{
	/// <summary>
	/// A blueprint the player collects: its type ("type.type", "type.pieces") and the pieces so far
	/// ("curPieces"). A server event "&lt;kind&gt;,&lt;id&gt;,pieces,&lt;n&gt;" sets the pieces and is told
	/// to OnNumberOfPiecesChanged; reaching the pieces needed is told to OnBlueprintComplete.
	/// </summary>
	public class BlueprintController : ModuleController
	{
		public event Action<string> OnBlueprintComplete;
		public event Action<string, int> OnNumberOfPiecesChanged;

		public string BlueprintType
		{
			get { return CurrentContext.GetValueOrElse("type.type", string.Empty); }
		}

		public override bool DispatchEvent(string[] tokens)
		{
			if (tokens.Length < 4 || tokens[2] != "pieces")
			{
				return false;
			}
			int pieces = int.Parse(tokens[3]);
			CurrentContext["curPieces"] = pieces;
			if (OnNumberOfPiecesChanged != null)
			{
				OnNumberOfPiecesChanged(BlueprintType, pieces);
			}
			if (pieces >= CurrentContext.GetValueOrElse("type.pieces", int.MaxValue) && OnBlueprintComplete != null)
			{
				OnBlueprintComplete(BlueprintType);
			}
			return true;
		}
	}
}
