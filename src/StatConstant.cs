/// <summary>
/// Numeric settings kept as mutable static fields, so any code can change them while the game runs.
/// The three caps each equal their base plus 24 steps of their increment: 100 + 24 × 10 = 340, 20 +
/// 24 × 4 = 116 and 10 + 24 × 2 = 58. petUpgradePrice has 26 entries rising by 100 from 0,
/// roleAttackRatio has nine, and roleActivePrice is three rows of six, indexed row first.
/// </summary>
public static class StatConstant
{
	public static int roleBasicBlood = 100;
	public static int roleUpgradeBlood = 10;
	public static int roleMaxBlood = 340;
	public static int roleAttackBasicHurt = 20;
	public static int roleUpgradeHurt = 4;
	public static int roleMaxHurt = 116;
	public static float[] roleAttackRatio = { 1f, 1.1f, 1.2f, 1.3f, 1f, 1f, 1f, 1f, 1f };
	public static int petAttackBasicHurt = 10;
	public static int petAttackUpgradeHurt = 2;
	public static int petMaxHurt = 58;
	public static int[] petUpgradePrice = { 0, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000, 2100, 2200, 2300, 2400, 2500 };
	public static int[][] roleActivePrice = new int[][]{
		new int[]{0, 2000, 300, 500, 1000, 1500},
		new int[]{0, 0, 1, 1, 0, 0},
		new int[]{0, 0, 0, 0, 0, 0}
	};
	public static int roleUpgradeExp = 300;
	public static int roleUpgradeExpMore = 100;
	public static int monsterBasicBlood = 200;
	public static int monsterUpgradeBlood = 100;
	public static int monsterAttackBasicHurt = 10;
	public static int monsterUpgradeHurt = 5;
	public static int JinggangzhuoAttackHurt = 100;
	public static int jindouyunCoin = 30;
	public static int defaultPropEffectTime = 8;
	public static int passStageOfKillMonster = 3;
}
