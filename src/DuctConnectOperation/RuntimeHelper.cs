/*
 * Declares an internal class whose Initialize method and both constructors have empty bodies and
 * are marked never to be inlined.
 */
using System.Runtime.CompilerServices;

namespace DuctConnectOperation
{
	internal class RuntimeHelper
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeHelper()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static RuntimeHelper()
		{
		}
	}
}
