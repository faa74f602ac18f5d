// stand-in for GTA V with Script Hook V .NET: the members the script calls, and the game loop
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GTA.Math;

namespace GTA.Math
{
    public struct Vector3
    {
        public float X, Y, Z;
        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.X * f, a.Y * f, a.Z * f);
        public float DistanceTo(Vector3 b) { var d = this + b * -1; return (float)System.Math.Sqrt(d.X * d.X + d.Y * d.Y + d.Z * d.Z); }
        public override string ToString() => X + " " + Y + " " + Z;
    }
}

namespace GTA.Native
{
    public enum Hash { SET_PED_TO_RAGDOLL }

    /// <summary>
    /// The hash is ignored and nothing changes in this stub: it only prints the first argument,
    /// while Script Hook V .NET calls the named game native.
    /// </summary>
    public static class Function { public static void Call(Hash hash, params object[] args) => Console.WriteLine(args[0] + " ragdolls"); }
}

namespace GTA
{
    public class Script
    {
        public event KeyEventHandler KeyUp;
        public int Interval;
        /// <summary>
        /// This stub only sleeps the calling thread, whereas Script Hook V .NET's Wait yields so
        /// the game keeps running frames.
        /// </summary>
        public static void Wait(int ms) => System.Threading.Thread.Sleep(ms);

        static void Main()
        {
            var scripts = Directory.GetFiles("scripts", "*.dll").SelectMany(f => System.Reflection.Assembly.LoadFrom(f).GetTypes())
                .Where(t => t.IsSubclassOf(typeof(Script))).Select(t => (Script)Activator.CreateInstance(t)).ToList();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] w = line.Split(' ');
                if (w.Length == 4 && (w[0] == "ped" || w[0] == "vehicle" || w[0] == "player"))
                {
                    Entity e = w[0] == "vehicle" ? new Vehicle() : (Entity)new Ped();
                    e.Position = new Vector3(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]));
                    World.Entities.Add(e);
                    if (w[0] == "player") Game.Player.Character = (Ped)e;
                }
                else if (Enum.TryParse(line, out Keys key))
                {
                    scripts.ForEach(s => s.KeyUp?.Invoke(s, new KeyEventArgs(key)));
                }
            }
        }
    }

    public class ScriptSettings
    {
        Dictionary<string, string> values = new Dictionary<string, string>();

        public static ScriptSettings Load(string path)
        {
            var settings = new ScriptSettings();
            string section = "";
            path = path.Replace('\\', '/');
            foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                string[] pair = line.Trim().Split(new[] { '=' }, 2);
                if (pair[0].StartsWith("["))
                {
                    section = pair[0].Trim('[', ']');
                }
                else if (pair.Length == 2)
                {
                    settings.values[section + "/" + pair[0].Trim()] = pair[1].Trim();
                }
            }
            return settings;
        }

        public T GetValue<T>(string section, string name, T defaultValue)
        {
            return values.TryGetValue(section + "/" + name, out string value) ? (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(value) : defaultValue;
        }
    }

    public class Entity
    {
        public Vector3 Position, Velocity;
        /// <summary>
        /// This stub always returns the same direction; in the game the property follows the
        /// entity's facing.
        /// </summary>
        public Vector3 ForwardVector => new Vector3(0, 1, 0);
        public override string ToString() => GetType().Name + " at " + Position;

        /// <summary>
        /// This stub only adds the force to Velocity and prints it, rather than handing it to the
        /// game's physics.
        /// </summary>
        public void ApplyForce(Vector3 force)
        {
            Velocity += force;
            Console.WriteLine(this + " pushed " + force);
        }
    }

    public class Ped : Entity { }
    public class Vehicle : Entity { }
    public class Player { public Ped Character = new Ped(); }
    public static class Game { public static Player Player = new Player(); }
    public static class UI { public static void ShowSubtitle(string text) => Console.WriteLine(text); }

    public static class World
    {
        public static List<Entity> Entities = new List<Entity>();
        public static Ped[] GetNearbyPeds(Ped ped, float radius) => Near(ped, radius).OfType<Ped>().ToArray();
        public static Vehicle[] GetNearbyVehicles(Ped ped, float radius) => Near(ped, radius).OfType<Vehicle>().ToArray();
        static IEnumerable<Entity> Near(Ped ped, float radius) => Entities.Where(e => e != ped && e.Position.DistanceTo(ped.Position) <= radius);
    }
}
