namespace WelviVio.HVAC
{
	// 摘要:
	//     管件名称
	public enum ConnDuctSelectType
	{
		// 摘要:
		//     弯头
		EblowConn = 10,
		// 摘要:
		//     T型三通
		TeeTConn = 11,
		// 摘要:
		//     分流（裤衩）三通
		TeeFConn = 12,
		// 摘要:
		//     Y型三通
		TeeYConn = 13,
		// 摘要:
		//     T型合流
		TeeXConn = 14,
		// 摘要:
		//     四通
		CrossConn = 15,
		// 摘要:
		//     X型四通
		CrossXConn = 16,
		/// <summary>
		/// A takeoff fitting branching from a main duct. Values run contiguously from 10 to 20, so
		/// any stored or compared number must match these exactly.
		/// </summary>
		TakeOffConn = 17,
		// 摘要:
		//     转角弯头
		BackConn = 18,
		// 摘要:
		//     变径
		ReduceConn = 19,
		// 摘要:
		//     圆变方
		RoundConn = 20
	}
}
