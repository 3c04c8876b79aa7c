/*
 * Trigger on a hero part: when an actor carrying DataAttack enters, that actor's object is
 * destroyed and its attack value is sent to the parent actor as SignalAttack.
 */
using Homebrew;
using UnityEngine;

namespace Cellar
{
    public class ComponentAttackEnter : MonoCached
    {
        Actor actor;

        protected override void OnAwake()
        {
            actor = GetComponentInParent<Actor>();
        }

        private void OnTriggerEnter(Collider other)
        {
            var otherActor = other.GetComponent<Actor>();
            if (otherActor == null) return;
            var attack = otherActor.Get<DataAttack>();
            if (attack == null) return;
           
            // The attack value is copied before the attacker's object is destroyed.
            SignalAttack signalAttack = new SignalAttack { attack = attack.attack };
            
            otherActor.HandleDestroyGO();
            actor.signals.Send(signalAttack);
        }
    }
}
