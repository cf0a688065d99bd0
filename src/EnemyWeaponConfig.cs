/*
 * Static tuning for enemy weapons: a factor for how much spread each burst shot adds, plus
 * accuracy factors and tracer colors for each weapon.
 */
using UnityEngine;

public class EnemyWeaponConfig 
{
	/// <summary>
	/// EnemyState.Fire multiplies the inaccuracy by this before widening the aim offset, so
	/// inaccuracy 1 lets each later shot drift up to 0.3 more per axis.
	/// </summary>
	public static float gAccuracyRepeatFactor = 0.3f;
    public static float gAccuracyFactorViper = 1.0f;
    public static float gAccuracyFactorDesertEagle = 1.0f;
    public static float gAccuracyFactorFalcon = 1.0f;
    public static float gAccuracyFactorKriss = 1.0f;
	public static float gAccuracyFactorRhino = 1.0f;

    public static Color gTracerColorViper = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    public static Color gTracerColorDesertEagle = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    public static Color gTracerColorFalcon = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    public static Color gTracerColorKriss = new Color(0.66f, 0.86f, 0.90f, 1.0f);
	public static Color gTracerColorRhino = new Color(1.0f, 1.0f, 1.0f, 1.0f);
}
