namespace CProj.MiniGame.TLMN
{
}

namespace CProj.MiniGame.TLMN.Source.IScripts.Data
{
}

namespace CProj.MiniGame.Poker.Source.IScripts.Data
{
}
