/*
 * Singleton registry that maps expression strings to predicates over a context; code registers
 * each predicate once and later looks it up by the same string.
 */
namespace Lib.Engine.GameData {
  public class ExpressionManager: Lib.Core.Utils.Singleton<ExpressionManager> {
    protected static Lib.Core.Logging.Logger log = Lib.Core.Logging.Log.GetLoggerForClass(typeof(ExpressionManager));

    private System.Collections.Generic.Dictionary<string, System.Func<IContext, bool>> mExprs = new System.Collections.Generic.Dictionary<string, System.Func<IContext, bool>>();
    private static System.Func<IContext, bool> sLookupFailedFunc = new System.Func<IContext, bool>(FailedLookupFunction);

    public ExpressionManager() { }

    private static bool FailedLookupFunction(IContext context) {
      return false;
    }

    public void Register(string expr, System.Func<IContext, bool> func) {
      // Dictionary.Add throws if the same string is registered twice.
      mExprs.Add(expr, func);
    }

    public System.Func<IContext, bool> Lookup(string expr) {
      System.Func<IContext, bool> result = null;
      if (mExprs.TryGetValue(expr, out result)) {
        return result;
      }
      log.Error("expression [", expr, "] not found");
      // Unknown expressions log an error and get a shared predicate that always returns false, so
      // callers never receive null.
      return sLookupFailedFunc;
    }
  }
}
