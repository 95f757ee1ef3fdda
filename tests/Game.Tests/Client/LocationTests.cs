/*
 * Checks two things about locations. First, that the XML map from a location response parses into
 * the fields that each scene's load controller and scene objects read, for a static town, a combat
 * arena and a global map. Second, that a location which arrives as delayed starts loading only
 * when it is asked for, and only once. The second test rebuilds the engine loop and scene objects
 * itself, so it depends on the collection running one test at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Transport.Messages.Responses.Locations;
using UnityEngine;
using Xunit;

namespace Game.Tests.Client
{
    // Карта локации (LocationXml сообщения 7) разбирается LocationMap в то, что читает контроллер загрузки её сцены;
    // отложенная локация (пришла во время боя) грузится только по LoadDelayedLocation.
    [Collection("Game")]
    public class LocationTests
    {
        /// <summary>
        /// The town's first element path is padded with spaces and ends in .swf, and the asset name
        /// is expected to come out trimmed and without that ending. Element 2 and the LeaveTown
        /// object feed the other checks.
        /// </summary>
        private const string Town =
            "<location scene=\"StaticLocation\" size=\"0\"><element id=\"1\" path=\" scenes/town/town.swf \" unity=\"1\"/>" +
            "<element id=\"2\" path=\"elder\" unity=\"1\" fighter=\"1\"/>" +
            "<object id=\"1002\" type=\"LeaveTown\" interaction=\"BottomPanelButton\" atlas=\"BottomPanel\" sprite=\"gate\" text=\"locations.town.gate\"/></location>";

        [Fact]
        public void EachMapKindParsesIntoWhatItsLoadControllerReads()
        {
            var town = new LocationMap(Town);
            Assert.Equal(EUnityScene.StaticLocation, town.Scene);
            Assert.Null(town.SelectionColor);
            var assets = new StaticLocationLoadController().GetAssetDataToLoad(town);
            Assert.Equal("scenes/town/town", assets.Single().AssetName);
            var gate = town.SceneObjects.Single();
            // Comparing two object arrays checks each field in order; the gate has no scene object
            // name attribute, so that last field must stay null.
            Assert.Equal(new object[] { 1002, EObjectType.LeaveTown, EInteractionType.BottomPanelButton, EBottomPanelAtlas.BottomPanel, "gate", "locations.town.gate", null },
                new object[] { gate.Id, gate.ObjectType, gate.InteractionType, gate.AtlasType, gate.SpriteName, gate.Text, gate.SceneObjectName });

            // The selection colour is given in decimal, so 16711680 must parse to 0xFF0000. Only
            // elements 2 and 3 are passable, and only they are laid out as parts.
            var combat = new LocationMap("<location scene=\"CombatLocation\" size=\"8\" selectionColor=\"16711680\">" +
                "<element id=\"1\" path=\"scenes/arena/arena\" unity=\"1\"/><element id=\"2\" passable=\"1\"/><element id=\"3\" passable=\"1\"/>" +
                "<element id=\"4\" path=\"wolf\" fighter=\"2\" bot=\"1\" race=\"101\"/><part element=\"2\" x=\"1\" y=\"3\"/><part element=\"3\" x=\"2\" y=\"3\"/></location>");
            Assert.Equal(EUnityScene.CombatLocation, combat.Scene);
            Assert.Equal(8, combat.Size);
            Assert.Equal(0xFF0000, combat.SelectionColor);
            // With passable elements 2 and 3, the expected id is 2.
            Assert.Equal(2, combat.GetPassableElementId());
            Assert.Equal(new[] { 2, 1, 3 }, new[] { combat.MapParts[0].ElementId, combat.MapParts[0].X, combat.MapParts[0].Y });
            // MapElements is indexed by position in the XML, so index 3 is the element with id 4.
            // It has no unity attribute, so IsUnityElement is expected to be false.
            var wolf = combat.MapElements[3];
            Assert.Equal(new object[] { 2, 1, 101, false }, new object[] { wolf.Fighter, wolf.IsBot, wolf.Race, wolf.IsUnityElement });

            // Vertex ids 0 and 2 give an array of length 3 indexed by id, with a null gap at 1.
            var map = new LocationMap("<location scene=\"GlobalMapLocation\"><vertex id=\"0\" type=\"SavePoint\" root=\"1\"/>" +
                "<vertex id=\"2\" type=\"Combat\"><monster race=\"101\"/></vertex><edge from=\"0\" to=\"2\" time=\"3\" terrain=\"0\"/></location>");
            Assert.Equal(EUnityScene.GlobalMapLocation, map.Scene);
            Assert.Equal(3, map.Vertices.Length);
            Assert.True(map.Vertices[0].IsRoot);
            Assert.Null(map.Vertices[1]);
            Assert.Equal(101, Assert.IsType<CombatVertex>(map.Vertices[2]).Monsters.Single().Race);
            // Edges is indexed [from, to] and is directed: the 0→2 edge exists but 2→0 does not.
            Assert.NotNull(map.Edges[0, 2]);
            Assert.Null(map.Edges[2, 0]);
        }

        [Fact]
        public void DelayedLocationLoadsOnlyAfterLoadDelayedLocation()
        {
            // The engine loop is reset and given a no-op StaticLocation scene so that a scene
            // switch can be observed without loading real content.
            EngineLoop.Reset();
            EngineLoop.Scenes = new Dictionary<string, Action> { { "StaticLocation", () => { } } };
            new GameObject("VisualPrefabsHolder", typeof(VisualPrefabsHolder));
            var connection = new GameObject("NetworkConnection", typeof(NetworkConnection)).GetComponent<NetworkConnection>();
            // One frame lets the new components initialise before the loader is injected and
            // subscribes.
            EngineLoop.RunFrames(1);
            var loader = new SceneLoader();
            loader.OnInjected();
            int started = 0;
            loader.OnStart += () => started++;

            // The true flag marks this response as delayed: two frames later nothing has started
            // and the town is not the current scene.
            connection.Test_Receive_Local_Test_Response(ResponseConsts.MAP_RESPONCE, 0, new LocationResponseMessage(Town, true));
            EngineLoop.RunFrames(2);
            Assert.Equal(0, started);
            Assert.False(SceneWorkFlow.IsCurrentScene(EUnityScene.StaticLocation));

            loader.LoadDelayedLocation();
            EngineLoop.RunFrames(1);
            Assert.Equal(1, started);
            Assert.True(loader.IsBeingRendered);
            Assert.True(SceneWorkFlow.IsCurrentScene(EUnityScene.StaticLocation));
            // A second call finds nothing pending, so the start count stays at 1.
            loader.LoadDelayedLocation();
            Assert.Equal(1, started);
        }
    }
}
