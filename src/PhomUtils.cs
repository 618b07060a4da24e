/*
 * These are the Phom game's layout constants: a card object name, two scales (1 and 0.6) and two
 * move times (0.5 and 0.3). The nested namespace is empty.
 */
namespace CProj.MiniGame.Phom
{
	public static class PhomUtils
	{
		public const string NAME_CARD_PHOM = "CardPhom";
		public const float SCALE_CUR_CARD = 1f;
		public const float SCALE_CUR_OPPOSITE = 0.6f;
		public const float TIME_MOVE_CARD = 0.5f;
		public const float TIME_MOVE_CARD_DEAL = 0.3f;
	}

	/// <summary>
	/// The spacing of the Phom table's rows.
	/// </summary>
	public class GamePlayPhomView
	{
		/// <summary>
		/// KHOANG_CACH_X2 and KHOANG_CACH_Y2 are half of KHOANG_CACH_X4.
		/// </summary>
		public const float KHOANG_CACH_X4 = 60f;
		public const float KHOANG_CACH_X2 = 30f;
		public const float KHOANG_CACH_Y2 = 30f;
	}
}

namespace CProj.MiniGame.Phom.Source.IScripts.Data
{
}
