/*
 * Collects one round's blocks, attacks and spells into a single CombatRequestMessage. The message
 * is created in the constructor and returned as-is by GenerateMessage, so every Add call,
 * including one made after GenerateMessage, changes that one object.
 */
using Transport.Messages.Requests.Combat.Actions;


public class CombatRequest : BaseRequest {
    CombatRequestMessage combatRequestMessage;

    public CombatRequest(int roundNum) : base(COMBAT_REQUEST) {

        combatRequestMessage = new CombatRequestMessage(roundNum);
    }


    public void AddBlock(int hand, TargetBody body) {
        // Creates Blocks on first use so that later calls fill the same object. Calling again for
        // the same body part overwrites the earlier hand value, and a body value outside the five
        // cases is ignored.
        if (combatRequestMessage.Blocks == null) {
            combatRequestMessage.Blocks = new BlocksMessage();
        }
        BlocksMessage block = combatRequestMessage.Blocks;
        switch (body) {
            case TargetBody.Head:
                block.Blockhead = hand;
                break;
            case TargetBody.Body:
                block.Blockbody = hand;
                break;
            case TargetBody.LeftHand:
                block.Blocklefthand = hand;
                break;
            case TargetBody.RightHand:
                block.Blockrighthand = hand;
                break;
            case TargetBody.Legs:
                block.Blocklegs = hand;
                break;
        }
    }

    /// <summary>
    /// Each call appends a new entry, so two calls with the same target and body add two kicks
    /// rather than replacing one.
    /// </summary>
    public void AddKick(KickActionType actionType, int target, TargetBody body) {
        KickMessage kick = new KickMessage((int)actionType, target);
        kick.TargetBody = (int)body;
        combatRequestMessage.Kicks.Add(kick);
    }

    /// <summary>
    /// Spells reuse KickMessage with the Spell action type and SpellId set, but leave TargetBody
    /// unset.
    /// </summary>
    public void AddSpell(int target, int spellId)
    {
        KickMessage kick = new KickMessage((int)KickActionType.Spell, target);
        kick.SpellId = spellId;
        combatRequestMessage.Kicks.Add(kick);
    }

    public override object GenerateMessage() {
        return combatRequestMessage;
    }

}
