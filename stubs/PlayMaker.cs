// Stand-in for the PlayMaker add-on (HutongGames.PlayMaker), which no registry serves: only what the
// action calls, plus what a host needs to run it as a state would.
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public enum ActionCategory { Enable }

    public class ActionCategoryAttribute : Attribute
    {
        public ActionCategoryAttribute(ActionCategory category) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string text) { }
    }

    public class CheckForComponentAttribute : Attribute
    {
        public CheckForComponentAttribute(Type type) { }
    }

    public class RequiredFieldAttribute : Attribute { }

    public class FsmOwnerDefault
    {
        // Unset means the state machine's owner.
        public GameObject GameObject;
    }

    public class FsmBool
    {
        public bool Value;
        public bool IsNone;

        public static implicit operator FsmBool(bool value) => new FsmBool { Value = value };
    }

    public class Fsm
    {
        public GameObject Owner;

        public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
        {
            if (ownerDefault == null)
                return null;
            return ownerDefault.GameObject ?? Owner;
        }
    }

    public abstract class FsmStateAction
    {
        public Fsm Fsm;
        public bool Finished;

        public virtual void Reset() { }

        public virtual void OnEnter() { }

        public virtual void OnUpdate() { }

        public void Finish() => Finished = true;

        public void LogError(string text) => Console.Error.WriteLine(text);
    }
}
