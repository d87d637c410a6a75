/*
 * Implements IGSService with no members; GameContext binds it as a cross-context singleton.
 */
using UnityEngine;
using com.bribevex.Common;

namespace com.bribevex.Context.Game
{
	public class GSService : IGSService
	{
	}
}
