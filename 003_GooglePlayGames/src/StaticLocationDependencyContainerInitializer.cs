/*
 * Adds the static-location entries: thirteen controller types and three UI parts found by
 * hierarchy path. Each override first calls the base hook, which registers nothing, and then adds
 * its own entries.
 */
using UnityDI;
using UnityEngine;
using UnityExtensions;

public class StaticLocationDependencyContainerInitializer : BaseDependencyContainerInitializer
{
    protected override void InitializeControllers(Container container)
    {
        base.InitializeControllers(container);
        container.RegisterType<StaticLocationLoadController>();
        container.RegisterType<QuestController>();
        container.RegisterType<ShopController>();
        container.RegisterType<BlacksmithController>();
        container.RegisterType<MarketBuyThingController>();
        container.RegisterType<MarketOwnOffersController>();
        container.RegisterType<MarketSellThingController>();
        container.RegisterType<MagicShopController>();
        container.RegisterType<LevelupController>();
        container.RegisterType<RepartitionController>();
        container.RegisterType<GlobalEnchantmentsController>();
        container.RegisterType<StorageGetThingController>();
        container.RegisterType<StoragePutThingController>();
    }

    protected override void InitializeScreenObjects(Container container)
    {
        base.InitializeScreenObjects(container);
        // INpcFaces and IBottomPanel are registered under interface types rather than concrete
        // component types.
        container.RegisterSceneObject<INpcFaces>("Canvas/NpcFaces/ContentMask");
        container.RegisterSceneObject<IBottomPanel>("Canvas/BottomPanel");
        container.RegisterSceneObject<EnchantmentsPanel>("Canvas/LeftEnchantmentsPanel/EnchantmentsGrid");
    }
}
