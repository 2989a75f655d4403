namespace T3GameClient
{
	//战斗功能开关表Id : TBBattleFunctionSheet[0]
	internal struct BattleFunctionItem 
	{
		/// <summary>
		/// These fields follow sheet columns 1 to 5 in order; column 0, the Id, is not stored in
		/// this struct.
		/// </summary>
		public string functionName;	//功能名 : TBBattleFunctionSheet[1]
		public string altas;	//图集 : TBBattleFunctionSheet[2]
		public string sprite;	//精灵 : TBBattleFunctionSheet[3]
		public string eventDetail;	//事件绑定 : TBBattleFunctionSheet[4]
		public string description;	//说明 : TBBattleFunctionSheet[5]
	} // BattleFunctionTable
}
