/*
 * Method-only attribute that tags a method with a use-case name and optional details text.
 */
using System;

namespace MvcToolbox
{
	[AttributeUsage(AttributeTargets.Method)]
	public class UseCaseAttribute : System.Attribute
	{
        /// <summary>
        /// Details defaults to an empty string when omitted.
        /// </summary>
        public UseCaseAttribute(String name, String details = "")
		{
			this.Name = name;
            this.Details = details;
		}

		public String Name { get; set; }
        public String Details { get; set; }
	}
}
