/*
 * Pairs a current version with the last version that is still required.
 */
using System;

namespace SharedLogic.Classes
{
	public class ClientApplicationVersion
	{
		public Version Version { get; set; }

		public Version LastRequiredVersion { get; set; }
	}
}
