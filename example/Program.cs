// Does the engine's part for the plug-in, with the engine stand-in in stubs/: sets the factory,
// makes a client zone layer, adds two units and sends an event, writes one message and reads it
// back, and saves and loads one scene's editor snapshots.
using CommonAI.Zone;
using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneClient;
using CommonLang.Concurrent;
using CommonLang.IO;
using SolleDex.EditorData;
using SolleDex.Message;
using SolleDex.Plugin;
using SolleDex.ZoneClient.TaltadorClientVirtual;

// The layer asks TemplateManager.Factory for each unit's view when the unit is added, so the
// factory has to be set before any AddUnit call.
TemplateManager.Factory = new TaltadorZoneFactory();
var factory = TemplateManager.Factory;
// A fresh temp folder is the data root for the templates and for the saved snapshots; it is
// deleted with all its contents at the end.
DirectoryInfo dataRoot = Directory.CreateTempSubdirectory("solledex-example-");
var templates = new EditorTemplates(dataRoot.FullName);

// ZoneInfo(1, 8, 8) gives template id 1 and an 8 by 8 terrain grid.
var scene = new SceneData { ID = 1, ZoneData = new ZoneInfo(1, 8, 8) };
var region = new RegionData { Name = "safe_zone", X = 2, Y = 3, MapShow = true };
region.Attributes["kind"] = "safe";
scene.Regions.Add(region);
scene.Points.Add(new PointData { Name = "spawn", X = 1, Y = 1, MapShow = true });
// MapShow is left false here, unlike the spawn point and the region.
scene.Points.Add(new PointData { Name = "hidden_exit", X = 7, Y = 7 });

ZoneLayer layer = factory.CreateClientZoneLayer(templates, null);
// The layer's Data is only set by EnterScene, so this call has to come before the scene ID is
// read.
layer.EnterScene(new ClientEnterScene(scene));
Console.WriteLine("layer: " + layer.GetType().Name + ", scene " + layer.Data.ID);

var hero = new PlayerVisibleDataB2C { UnitPKInfo = new PKInfo() };
hero.BaseInfo.name = "Hero";
hero.BaseInfo.UnitLv = 1;
var player = new ZoneUnit { ID = 1, Force = 1, Info = new UnitInfo { ID = 100, Name = "player_template", UType = UnitInfo.UnitType.Player, Properties = factory.CreateUnitProperties() } };
player.SyncInfo.VisibleInfo = hero;
var monster = new ZoneUnit { ID = 2, Force = 2, Info = new UnitInfo { ID = 200, Name = "wolf", UType = UnitInfo.UnitType.Monster, Properties = factory.CreateUnitProperties() } };
monster.SyncInfo.VisibleInfo = new MonsterVisibleDataB2C { MonsterID = 200, DisplayName = "Grey Wolf", MType = MonsterVisibleDataB2C.MonsterType.MType1 };
monster.SyncInfo.Level = 3;
layer.AddUnit(player);
layer.AddUnit(monster);

// These casts throw InvalidCastException if the factory built any other view type for the Player
// or Monster unit.
var playerView = (TaltadorClientVirtual_Player)player.Virtual;
var monsterView = (TaltadorClientVirtual_Monster)monster.Virtual;
// The handler is attached before the event is sent so it can see the level going from 1 to 2.
playerView.OnUnitLvChange += () => Console.WriteLine("event: the player's level changed");
player.DoEvent(new TaltadorUnitBaseInfoEventB2C(player.ID, new TaltadorUnitBaseInfo { name = "Hero", UnitLv = 2 }));

Console.WriteLine("player: view " + player.Virtual.GetType().Name + ", name " + factory.ToClientDisplayName(player.Info, player.SyncInfo) + ", level " + playerView.GetLv());
Console.WriteLine("monster: view " + monster.Virtual.GetType().Name + ", name " + factory.ToClientDisplayName(monster.Info, monster.SyncInfo) + ", level " + monsterView.GetLv());
Console.WriteLine("player counts the monster as an enemy: " + playerView.IsEnemy(monster));

var sent = new TaltadorUnitBaseInfoEventB2C(player.ID, playerView.GetBaseInfo());
var buffer = new MemoryStream();
sent.WriteExternal(new OutputStream(buffer));
// The stream is rewound after writing; without it the read would start at the end of the data.
buffer.Position = 0;
var received = new TaltadorUnitBaseInfoEventB2C();
received.ReadExternal(new InputStream(buffer));
Console.WriteLine("message: " + buffer.Length + " bytes, object " + received.ObjectID + ", name " + received.Props.name + ", level " + received.Props.UnitLv);

// The scene list holds only this scene, and the file list and progress counter are fresh and go
// unread afterwards.
factory.Formula.OnEditorSaving(new EditorTemplatesData { Scenes = { scene } }, dataRoot, new List<FileInfo>(), new AtomicFloat());
factory.Formula.InitPluginsData(templates);
// GetSceneSnap gives null for a scene that nothing was loaded for, so this loop relies on the save
// and load above having covered scene 1.
foreach (RegionSnapData snap in SceneSnapManager.GetSceneSnap(scene.ID))
{
    // The attributes were copied from the region when saving, so "kind" reads back as "safe".
    Console.WriteLine("region snapshot: " + snap.full_name + " at (" + snap.x + ", " + snap.y + "), kind " + snap.attributes["kind"]);
}
UnitSnapData units = SceneSnapManager.GetSceneUnitSnap(scene.ID);
Console.WriteLine("shown on the map: " + string.Join(", ", units.units.Select(u => u.unitName)));
Console.WriteLine("point flags: " + string.Join(", ", units.pointFlags.Select(p => p.pointName)));

// Disposing removes every unit and drops the terrain before the folder is deleted.
layer.Dispose();
// Passing true deletes the folder together with the snapshot files written into it.
dataRoot.Delete(true);
