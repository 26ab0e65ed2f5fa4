namespace Game.Params
{
    using Lib.Engine.Params;

    /// <summary>
    /// Names of the parametric curves as fx params use them: Const1 is no curve, the constant 1.
    /// </summary>
    public static class Utils
    {
        public static class ParametricCurveName
        {
            public const ParametricCurvesParams.CurveName Const1 = ParametricCurvesParams.CurveName.None;
        }
    }
}
