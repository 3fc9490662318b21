// Stand-in for the game (RimWorld on Unity): only what the mod calls, and a start that loads the mod from this folder.
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using RimWorld;
using Verse;

foreach (var f in Directory.GetFiles("Defs", "*.xml"))
    foreach (var e in XDocument.Load(f).Root!.Elements())
    {
        Def d = e.Name == "StatDef" ? new StatDef { defaultBaseValue = (float)e.Element("defaultBaseValue")! } : new ThingDef();
        d.defName = (string)e.Element("defName")!;
        Def.all.Add(d);
    }
foreach (var a in Directory.GetFiles("Assemblies", "*.dll"))
    foreach (var t in Assembly.LoadFrom(Path.GetFullPath(a)).GetTypes())
        if (t.IsDefined(typeof(StaticConstructorOnStartupAttribute)))
            RuntimeHelpers.RunClassConstructor(t.TypeHandle);
var p = new Pawn();
foreach (var s in new Corpse { InnerPawn = p }.SpecialDisplayStats)
    Console.WriteLine(s);
foreach (var a in args)
    Console.WriteLine(a + ": " + string.Join(", ", p.ButcherProducts(null, float.Parse(a))));

namespace UnityEngine
{
    public static class Debug { public static void Log(object m) => Console.WriteLine(m); }
}

namespace Verse
{
    public class StaticConstructorOnStartupAttribute : Attribute;
    public enum ToStringNumberSense { Undefined }
    public record Def { public string defName; public static List<Def> all = []; }
    public record ThingDef : Def;
    public record Thing { public ThingDef def; public int stackCount; }
    /// <summary>
    /// Yields nothing in this stub, unlike RimWorld, where a pawn yields its butcher products.
    /// </summary>
    public record Pawn : Thing { public virtual IEnumerable<Thing> ButcherProducts(Pawn butcher, float efficiency) { yield break; } }
    public record Corpse : Thing
    {
        public Pawn InnerPawn;
        public virtual IEnumerable<StatDrawEntry> SpecialDisplayStats { get { yield break; } }
    }
    public static class ThingMaker { public static Thing MakeThing(ThingDef def) => new() { def = def }; }
    public static class GenMath { public static int RoundRandom(float f) => (int)f + (Random.Shared.NextSingle() < f % 1 ? 1 : 0); }
    /// <summary>
    /// A defName with no match throws here, unlike RimWorld, which logs an error and returns null.
    /// </summary>
    public static class DefDatabase<T> where T : Def { public static T GetNamed(string defName) => Def.all.OfType<T>().First(d => d.defName == defName); }
}

namespace RimWorld
{
    public record StatDef : Def { public string category; public float defaultBaseValue; }
    public record StatRequest(Thing thing) { public static StatRequest For(Thing t) => new(t); }
    public record StatDrawEntry(string category, StatDef stat, float value, StatRequest request, ToStringNumberSense numberSense);
    /// <summary>
    /// Gives the stat's defaultBaseValue and ignores the thing, unlike RimWorld, which works the
    /// value out for that thing.
    /// </summary>
    public static class StatExtension { public static float GetStatValue(this Thing t, StatDef stat) => stat.defaultBaseValue; }
}
