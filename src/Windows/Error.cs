/*
 * Three outcomes; NoError is 0, the default value.
 */
using System;

namespace selsanex.NavObjectEditor.Windows
{
	internal enum Error
	{
		NoError,
		Double,
		NoChoosen
	}
}
