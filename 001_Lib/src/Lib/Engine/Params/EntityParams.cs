/*
 * Entity setup data whose CreateEntity asks EntityManager to build an entity of the class named by
 * Class, passing these parameters along.
 */
using System;
using Lib.Core.Data;
using Lib.Core.Utils;
using Lib.Engine.Entity;
using UnityEngine;

namespace Lib.Engine.Params
{
  public class EntityParams : ParamsBase
  {
    public String Class;
    public Rect Area;

    [NonSerialized]
    public String ResourceName;

    public EntityParams() {}

    public virtual Lib.Engine.Entity.Entity CreateEntity()
    {
      return EntityManager.Inst.CreateEntity(Class, this);
    }
  }
}
