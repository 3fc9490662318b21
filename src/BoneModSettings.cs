/*
 * Holds one mutable static float, boneFactor, which starts at 1.
 */
namespace BoneMod
{
    static class BoneModSettings
    {
        public static float boneFactor = 1f;
    }
}
