/*
 * Inspector-only debug holder with no behaviour: it serializes one MonoBehaviour reference and a
 * list of them, and an empty menu path hides it from Add Component.
 */
namespace Lib.Engine.Components
{
    using Lib.Core.Utils;
    using UnityEngine;
    using System.Collections.Generic;

    [AddComponentMenu("")]
    public class DebugContextTargetComponent : MonoBehaviour
    {
        [SerializeField]
        MonoBehaviour LastModifiedBy;
        [SerializeField]
        System.Collections.Generic.List<MonoBehaviour> TargettedBy = new System.Collections.Generic.List<MonoBehaviour>();
    }

}
