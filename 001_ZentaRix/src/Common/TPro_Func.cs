/*
 * Property change kinds: none, or add or subtract, by a fixed amount or by a percent.
 */
namespace Common
{
	internal enum TPro_Func
	{
		TProFunc_None,
		TProFunc_Add_Fix,
		TProFunc_Dec_Fix,
		TProFunc_Add_Per,
		TProFunc_Dec_Per
	};
}
