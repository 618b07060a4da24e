/*
 * A plain class with only an empty constructor, so it stores nothing.
 */
using UnityEngine;
using CProj.MiniGame.Poker.Source.IScripts.Data;

public class PokerCard
{
	public PokerCard ()
	{
	}
}
