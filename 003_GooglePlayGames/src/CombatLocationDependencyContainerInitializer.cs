/*
 * Registers what the combat scene uses: six controller types, combat UI components located by
 * hierarchy path, and CombatData as the ICombatData implementation. Several registrations reuse
 * one component type, so most scene objects carry a second string that labels the entry.
 */
using UnityDI;
using UnityEngine;
using UnityExtensions;

public class CombatLocationDependencyContainerInitializer : BaseDependencyContainerInitializer
{
    protected override void InitializeControllers(Container container)
    {
        container.RegisterType<CombatController>();
        container.RegisterType<CombatLocationLoadController>();
        container.RegisterType<CombatButtonsController>();
        container.RegisterType<EnchantmentPanelsController>();
        container.RegisterType<ConfirmActionDialogController>();
        container.RegisterType<SummonPlayerDialogController>();
    }

    protected override void InitializeScreenObjects(Container container)
    {
        container.RegisterSceneObject<CameraControl>("HexGrid");

        // The second string labels each entry. This matters where one type is registered more than
        // once, as with SimpleSectorButtonSelector three times, ButtonClickCallback twice and
        // AbstractCharacterPanel twice.
        container.RegisterSceneObject<GameObject>("Canvas/CombatCommandPanel", "CombatCommandPanel");
        container.RegisterSceneObject<AttackButton>("Canvas/CombatCommandPanel/AttackButton", "AttackButton");
        container.RegisterSceneObject<SimpleSectorButtonSelector>("Canvas/CombatCommandPanel/DodgesButton", "DodgesButton");
        container.RegisterSceneObject<SimpleSectorButtonSelector>("Canvas/CombatCommandPanel/MasteriesButton", "MasteriesButton");
        container.RegisterSceneObject<ComplexSectorButtonSelector>("Canvas/CombatCommandPanel/SpellsButton", "SpellsButton");
        container.RegisterSceneObject<SimpleSectorButtonSelector>("Canvas/CombatCommandPanel/UsedThingsButton", "UsedThingsButton");
        container.RegisterSceneObject<EndPhaseButton>("Canvas/EndPhaseButton", "EndPhaseButton");
        container.RegisterSceneObject<PhaseTimerScript>("PhaseTimer", "PhaseTimer");
        container.RegisterSceneObject<Transform>("Canvas/TimerBar", "TimerBar");

        // CombatInterfaceView is taken from the Canvas root itself, not from a child path, and has
        // no label.
        container.RegisterSceneObject<CombatInterfaceView>("Canvas");

        container.RegisterSceneObject<ConfirmActionDialog>("Canvas/ConfirmActionDialog", "ConfirmActionDialog");
        container.RegisterSceneObject<ButtonClickCallback>("Canvas/ConfirmActionDialog/CancelButton", "ConfirmActionDialogCancelButton");
        container.RegisterSceneObject<ButtonClickCallback>("Canvas/ConfirmActionDialog/ConfirmButton", "ConfirmActionDialogConfirmButton");

        // Both panels share the AbstractCharacterPanel type, so only the labels MyCharacterPanel
        // and SelectedCharacterPanel tell apart the panel under MyCharacterPlaceHolder and the one
        // under SelectedCharacterPlaceHolder.
        container.RegisterSceneObject<AbstractCharacterPanel>("Canvas/MyCharacterPlaceHolder", "MyCharacterPanel");
        container.RegisterSceneObject<AbstractCharacterPanel>("Canvas/SelectedCharacterPlaceHolder", "SelectedCharacterPanel");

        container.RegisterSceneObject<TargetMagicSelector>("TargetEffects");
    }
    
    protected override void InitializePrototypes(Container container)
    {
        // This is the only entry in the prototype hook, which runs last in the base Initialize
        // sequence; ICombatData resolves to CombatData.
        container.RegisterType<ICombatData, CombatData>();
    }
}
