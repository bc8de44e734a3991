/*
 * Mutable value type of four public fields with no logic, copied whole on assignment.
 */
using System;

namespace App
{
	public struct ReleaseInfo
	{
		public bool IsEnabled;
		/// <summary>
		/// A default instance leaves this reference field null.
		/// </summary>
		public Version AppVersion;
		public string Title;
		public string Description;
    }
}
