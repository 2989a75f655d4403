namespace Common
{
    public enum TMWPotential
    {
        /// <summary>
        /// Values are fixed at 0-2, rising from normal to legend.
        /// </summary>
        Noraml = 0,			//普通
		Elite = 1,			//精英
		Legend = 2,			//传奇
    }
}
