/*
 * Moves the hero forward on each fixed tick and follows the stair blocks beneath it. It finds
 * those blocks by casting rays down from points half a unit behind and half a unit ahead of the
 * hero. If both points are over holes while the hero is in MOVE state, it dies; otherwise its
 * height is set from the types of the two blocks. When the block ahead changes id, it sends a
 * block-passed signal. Death sets the DEATH state, which halts all later ticks, and sends game
 * over; the game-over handler then resets the remembered block id.
 */
using DG.Tweening;
using Homebrew;
using UnityEngine;

namespace Cellar
{
    public class BehaviorMoveHero : ActorBehavior, ITickFixed, IReceiveGlobal<SignalGameOver>
    {
        [Bind] private DataMoveSpeed moveSpeed;
        [Bind] private DataHeroState heroState;

        /// <summary>
        /// First child of the actor, cached in Setup. Only this child is tweened on death;
        /// TickFixed moves the actor's own transform.
        /// </summary>
        private Transform view;
        private GrowType lastGrowType = GrowType.FLAT;
        /// <summary>
        /// Id of the block last seen ahead of the hero. It is 0 at start and again after every game
        /// over.
        /// </summary>
        private int lastBlockId = 0;
        /// <summary>
        /// Half a unit along z. Subtracting it gives the probe for the block under the hero's rear,
        /// and adding it gives the probe for the block under its front.
        /// </summary>
        private Vector3 zShift = new Vector3(0, 0, 0.5f);

        protected override void Setup()
        {
            base.Setup();
            view = actor.transform.GetChild(0);
        }

        public void TickFixed()
        {
            // Death sets this state, so after death every tick returns here and the hero no longer
            // moves.
            if (heroState.state == HeroState.DEATH) return;
            
            var heroTransform = actor.transform;
            var fixedDelta = actor.time.deltaTimeFixed;
            
            ActorStair curGround;
            Transform curBlockTransform = FindBlock(heroTransform.position - zShift, out curGround);
            // If nothing is hit within 10 units below, or the hit has no ActorStair parent, the
            // tick is skipped and the hero stays where it is.
            if (curBlockTransform == null || curGround == null) return;
            
            ActorStair nextGround;
            Transform nextBlockTransform = FindBlock(heroTransform.position + zShift, out nextGround);
            if (nextBlockTransform == null || nextGround == null) return;

            //if hero on hole
            if (heroState.state == HeroState.MOVE && IsHole(curGround) && IsHole(nextGround))
            {
                // Both probes must be over a hole, so a hole under only one side is crossed
                // safely. This check also applies only in MOVE state.
                Death(nextGround);
                return;
            }

            //Move
            Vector3 newPos = heroTransform.position;
            // Forward step is speed times the fixed delta. For example, speed 10 and delta 0.02
            // move the hero 0.2 units.
            newPos.z += moveSpeed.speed * fixedDelta;
            
            if (nextGround.stairType.type == GrowType.FLAT)
            {
                // On flat ground the hero also sinks by half its forward step, so the 0.2 forward
                // step above lowers y by 0.1.
                newPos.y +=  (-0.5f) * moveSpeed.speed * fixedDelta;
            }
            else
            {
                //Stair
                if (curGround.stairType.type == nextGround.stairType.type)
                {
                    // The height is snapped only when both blocks share a type. On a change
                    // between types, y is left as it was.
                    newPos.y = curBlockTransform.transform.position.y + 20.5f;
                }
            }
            heroTransform.position = newPos;
           
            
            
            // The signal carries the previous id, not the new one. The first change after a reset
            // therefore reports id 0.
            if (nextGround.stairId.id != lastBlockId)
            {
                SignalBlockPassed signal = new SignalBlockPassed { blockId = lastBlockId };
                ProcessingSignals.Default.Send(signal);
                lastBlockId = nextGround.stairId.id;
            }
            lastGrowType = nextGround.stairType.type;
        }

        private void Death(ActorStair stair)
        {
            heroState.state = HeroState.DEATH;
            // A jump power of 0 with one jump makes this a straight 1.5 s move of the view to 30
            // units below and 1.75 units ahead of the stair.
            view.DOJump(stair.transform.position + new Vector3(0, -30, 1.75f), 0f, 1, 1.5f);
            ProcessingSignals.Default.Send(new SignalGameOver());
        }
      
        private Transform FindBlock(Vector3 from, out ActorStair stair)
        {
            RaycastHit hit;
            if (!Physics.Raycast(from, Vector3.down, out hit, 10))
            {
                stair = null;
                return null;
            }

            var hitTransform = hit.transform;
            // The stair is read from the hit collider's parent, so block colliders must sit one
            // level under their ActorStair.
            stair = hitTransform.parent.GetComponent<ActorStair>();

            return hitTransform;
        }

        private bool IsHole(ActorStair stair)
        {
            return stair.stairType.stairType == StairType.STAIR_HOLE ||
                   stair.stairType.stairType == StairType.FLAT_HOLE;
        }

        public void HandleSignal(SignalGameOver arg)
        {
            // Clears the remembered id so the next run starts from 0, the same as the first run.
            lastBlockId = 0;
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            view = null;
        }
    }
}
