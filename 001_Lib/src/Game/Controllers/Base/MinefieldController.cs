/*
 * Handles module events given as string tokens, disposing the controller when the third token is
 * "d" and leaving every other event to the base class.
 */
namespace Game.Controllers.Base
{
    public class MinefieldController : ModuleController
    {
        public MinefieldController()
        {
        }

        public override bool DispatchEvent(string[] tokens)
        {
            // Needs at least three tokens; a shorter array throws IndexOutOfRangeException.
            switch (tokens[2])
            {
                case "d":
                    Dispose();
                    return true;
                default:
                    return base.DispatchEvent(tokens);
            }
        }
    }
}
