// Stand-in for Red Dead Redemption 2 with ScriptHookRDR2DotNet (namespace RDR2), so that the script runs without the game.
// The host (example/ or the tests) plays the game's part: it puts the player somewhere, presses controls,
// runs frames with Script.Frame() and reads back what the game shows. Fades, tasks, weapons and
// relationships record what was last asked in Game.Asked and change nothing else.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RDR2.Math;

namespace RDR2
{
    public enum eInputType
    {
        Jump = -640622144,
        Duck = -620139643,
        Up = 1662638961,
        Down = 97156178,
        Accept = -1879280170,
        Back = -485697785
    }

    public enum eBlipSprite
    {
    }

    public enum BlipType
    {
    }

    public enum eBlipModifier
    {
    }

    public enum eRelationshipType
    {
    }

    public enum VehicleHash
    {
    }

    public abstract class Script
    {
        private const int frame = 33;

        public event EventHandler Tick;

        public event KeyEventHandler KeyDown;

        public int Interval { get; set; }

        // the game goes on for ms milliseconds; the frame ends
        public void Wait(int ms)
        {
            // Here Wait only moves GameTime forward and clears presses; in ScriptHookRDR2DotNet it
            // pauses the script while the game itself runs for that time.
            Game.GameTime += ms;
            Game.pressed.Clear();
        }

        // host: runs one frame of the script
        public void Frame()
        {
            UI.Screen.Text = null;
            Tick?.Invoke(this, EventArgs.Empty);
            Wait(frame);
        }
    }

    public static class Game
    {
        internal static readonly HashSet<eInputType> pressed = new HashSet<eInputType>();

        // what was last asked of each call that changes nothing else
        public static readonly Dictionary<string, string> Asked = new Dictionary<string, string>();

        public static Player Player { get; } = new Player();

        public static int GameTime { get; internal set; }

        // host: presses a control until the frame ends
        public static void Press(eInputType control)
        {
            pressed.Add(control);
        }

        public static bool IsControlJustPressed(eInputType control)
        {
            return pressed.Contains(control);
        }

        public static bool IsControlReleased(eInputType control)
        {
            return !pressed.Contains(control);
        }

        public static void DisableControlThisFrame(eInputType control)
        {
            Asked["DisableControlThisFrame"] = control.ToString();
        }

        public static void FadeScreenIn(int ms)
        {
            Asked["FadeScreenIn"] = ms.ToString();
        }

        public static void FadeScreenOut(int ms)
        {
            Asked["FadeScreenOut"] = ms.ToString();
        }
    }

    public class Player
    {
        public Ped Character { get; } = new Ped();

        public static explicit operator int(Player player)
        {
            return 0;
        }
    }

    public abstract class Entity
    {
        private readonly int handle = ++World.handles;

        public Vector3 Position { get; set; }

        public Vector3 Rotation { get; set; }

        public static explicit operator int(Entity entity)
        {
            return entity.handle;
        }
    }

    public class Ped : Entity
    {
        public Tasks Task { get; } = new Tasks();

        public WeaponCollection Weapons { get; } = new WeaponCollection();

        public uint RelationshipGroup { get; set; }
    }

    public class Tasks
    {
        public void StartScenario(uint scenario, Vector3 position, int duration, bool playEnterAnim, bool playExitAnim)
        {
            Game.Asked["StartScenario"] = scenario.ToString();
        }

        public void ClearTasks(bool immediately)
        {
            Game.Asked["ClearTasks"] = "";
        }
    }

    public class WeaponCollection
    {
        public void Select(uint weapon)
        {
            Game.Asked["Select"] = weapon.ToString();
        }
    }

    public class Prop : Entity
    {
        public Prop(string model)
        {
            Model = model;
        }

        public string Model { get; }

        public bool HasCollision { get; set; }

        public int LodDistance { get; set; }

        public bool IsVisible { get; set; } = true;

        public void AttachTo(Entity entity, int bone, Vector3 offset, Vector3 rotation)
        {
            Game.Asked["AttachTo"] = ((int)entity).ToString();
        }
    }

    public class Vehicle : Entity
    {
    }

    public class Blip
    {
        private readonly int handle = ++World.handles;

        public Blip(Vector3 position)
        {
            Position = position;
        }

        public Vector3 Position { get; }

        public bool Exists { get; private set; } = true;

        public string Label { get; set; }

        public eBlipSprite Sprite { get; set; }

        public void AddModifier(eBlipModifier modifier)
        {
            Game.Asked["AddModifier"] = modifier.ToString();
        }

        public void Delete()
        {
            Exists = false;
        }

        public static explicit operator int(Blip blip)
        {
            return blip.handle;
        }
    }

    public class Model
    {
        public Model(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool IsValid
        {
            // Any model name is valid in this stub, whereas the game reports a model it does not
            // have as not valid.
            get { return true; }
        }

        public bool IsInCdImage
        {
            get { return true; }
        }

        public bool IsLoaded { get; private set; }

        public void Request(int timeout)
        {
            IsLoaded = true;
        }
    }

    public static class World
    {
        internal static int handles;

        public static readonly List<Prop> Props = new List<Prop>();

        public static readonly List<Blip> Blips = new List<Blip>();

        // host: a new game with nothing in the world
        public static void Clear()
        {
            Props.Clear();
            Blips.Clear();
        }

        public static Prop CreateProp(Model model, Vector3 position, Vector3 rotation, bool dynamic, bool placeOnGround)
        {
            Prop prop = new Prop(model.Name) { Position = position, Rotation = rotation };
            Props.Add(prop);
            return prop;
        }

        public static Blip CreateBlip(Vector3 position, BlipType type)
        {
            Blip blip = new Blip(position);
            Blips.Add(blip);
            return blip;
        }

        public static Vehicle CreateVehicle(VehicleHash model, Vector3 position, float heading)
        {
            // The vehicle is not added to any World list in this stub and appears nowhere, unlike
            // the game, where it is spawned into the world.
            return new Vehicle { Position = position };
        }

        public static void AddRelationshipGroup(string name)
        {
            Game.Asked["AddRelationshipGroup"] = name;
        }

        public static void SetRelationshipBetweenGroups(eRelationshipType relationship, uint group, uint other)
        {
            Game.Asked["SetRelationshipBetweenGroups"] = relationship + " " + group + " " + other;
        }
    }
}
