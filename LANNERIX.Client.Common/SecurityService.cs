/*
 * Holds the ISecurityService that the login classes call. It must be assigned before use, and
 * reading it unset throws ArgumentException.
 */
using System;
using LANNERIX.Client.Common.Security;

namespace LANNERIX.Client.Common
{
	public class SecurityService
	{
		private static ISecurityService _Instance = null;		// The SecurityService object

		public static ISecurityService Instance
		{
			get
			{
				if (_Instance == null)
				{
					throw new ArgumentException("The SecurityService.Instance property has not been set.");
				}
				return _Instance;
			}
			set
			{
				_Instance = value;
			}
		}
	}
}
