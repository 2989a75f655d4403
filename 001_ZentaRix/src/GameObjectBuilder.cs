/*
 * Empty singleton with only a default constructor.
 */
using T3GameClient;
using Common;
using UnityEngine;
using BellaZo;




public class GameObjectBuilder : Singleton<GameObjectBuilder>
{
   	public GameObjectBuilder()
	{
	}
}
