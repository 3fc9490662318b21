/*
 * Applies this assembly's Harmony patches at game startup so that pawns yield bones. One postfix
 * adds a "BoneAmount" entry to a corpse's displayed stats. The other adds a stack of "BoneItem" to
 * a pawn's butcher products. Both scale the pawn's stat by BoneModSettings.boneFactor and copy the
 * original sequence into a list before appending.
 */
using HarmonyLib;
using RimWorld;
using System.Collections.Generic;
using System.Reflection;
using Verse;


namespace BoneMod
{
    [StaticConstructorOnStartup]
    static class BoneMod
    {
        static BoneMod()
        {
            var harmony = new Harmony("com.rimworld.bonemod");
            // PatchAll applies every HarmonyPatch-attributed class in this assembly, including the
            // two below.
            harmony.PatchAll(Assembly.GetExecutingAssembly());
            UnityEngine.Debug.Log("BoneMod called");
        }
    }

    [HarmonyPatch(typeof(Corpse))]
    [HarmonyPatch("SpecialDisplayStats", MethodType.Getter)]
    class CorpseDisplay
    {
        static void Postfix(Corpse __instance, ref IEnumerable<StatDrawEntry> __result)
        {
            var r = new List<StatDrawEntry>();

            // The original stats are enumerated once here, and the list replaces them afterwards.
            foreach (var rr in __result)
            {
                r.Add(rr);
            }

            var bs = DefDatabase<StatDef>.GetNamed("BoneAmount");
            var bv = __instance.InnerPawn.GetStatValue(bs) * BoneModSettings.boneFactor;
            r.Add(new StatDrawEntry(bs.category, bs, bv, StatRequest.For(__instance.InnerPawn), ToStringNumberSense.Undefined));

            __result = r;
        }
    }

    [HarmonyPatch(typeof(Pawn))]
    [HarmonyPatch("ButcherProducts")]
    class ButcherProducts
    {
        static void Postfix(Pawn __instance, ref IEnumerable<Thing> __result, float efficiency)
        {
            // RoundRandom rounds fractions at random, so 2.4 gives 3 with 40% chance and 2
            // otherwise.
            var r = GenMath.RoundRandom(__instance.GetStatValue(DefDatabase<StatDef>.GetNamed("BoneAmount")) * BoneModSettings.boneFactor * efficiency);
            // A result of zero leaves __result untouched, so no empty bone stack is made.
            if (r > 0)
            {
                var pp = new List<Thing>();
                foreach (var i in __result)
                {
                    pp.Add(i);
                }

                var t = ThingMaker.MakeThing(DefDatabase<ThingDef>.GetNamed("BoneItem"));
                t.stackCount = r;
                pp.Add(t);

                __result = pp;
            }
        }
    }
}
