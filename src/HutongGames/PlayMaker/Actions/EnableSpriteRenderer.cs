/*
 * Sets the enabled flag of a target object's SpriteRenderer from an FSM bool, once on state entry
 * and again on each update when everyFrame is set.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Enable)]
	[Tooltip("Enables a game object's sprite renderer.")]

	public class EnableSpriteRenderer : FsmStateAction
	{
		[CheckForComponent(typeof(SpriteRenderer))]
        [Tooltip("The GameObject that the renderer is applied to.")]
		public FsmOwnerDefault gameObject;

        [RequiredField]
        [Tooltip("Set the parameter value.")]
        public FsmBool enabled;

        [Tooltip("Repeat every frame. Useful if the value is animated.")]
        public bool everyFrame;


		public override void Reset()
		{
			gameObject = null;
			enabled = true;
			everyFrame = false;
		}

		public override void OnEnter()
		{
			DoSetEnabled();
			
			// Finish is skipped when everyFrame is set, so the action keeps running and OnUpdate
			// reapplies the value each frame.
			if (!everyFrame)
			{
				Finish();
			}
		}

		public override void OnUpdate()
		{
			DoSetEnabled();
		}

		void DoSetEnabled()
		{
            // A None bool leaves the renderer untouched.
            if (enabled.IsNone) return;

			var go = Fsm.GetOwnerDefaultTarget(gameObject);	
			if (go == null) return;
			
			// A missing renderer logs an error and returns instead of throwing.
			if(go.GetComponent<SpriteRenderer>() == null)
			{
				LogError("Missing Sprite Renderer!");
				return;
			}
			
			var rendererComponent = go.GetComponent<SpriteRenderer>();		
			rendererComponent.enabled = enabled.Value;
		}
	}
}
