namespace Common
{
    public enum TOfficeLvl
    {
    	//不可直接表示官职级别，内部属性
      	Normal = 0,		//普通级别，标志建筑物可改
     	Elite = 1,		//精英级别，标志建筑物可改
      	Capital = 2,		//御城级别
      	Boss = 3,		//关卡boss级别
      	General = Normal,
    }
}
