namespace Game.Params
{
    /// <summary>
    /// A swarm event: Count members, each an fx object of FxObjectName, moving about the parent
    /// (speeds in units a second, FollowRotationSpeed in degrees an update); members fire
    /// FxProjectileName at FxProjectileFrequency a second, at FxProjectileSpeed, into TargetRadius
    /// around the target, and FxDeath plays where a member dies.
    /// </summary>
    [System.Serializable]
    public struct FxObjectEventSwarmParams
    {
        [FxObjectNameAttribute] public string FxObjectName;
        public int Count;
        public float SimulationSpeed;
        public float SimulationReactionSpeed;
        public float FollowRotationSpeed;
        public float ParentOffsetRadius;
        [FxObjectNameAttribute] public string FxProjectileName;
        public float FxProjectileFrequency;
        public float FxProjectileSpeed;
        public float TargetRadius;
        [FxObjectNameAttribute] public string FxDeath;
    }
}
