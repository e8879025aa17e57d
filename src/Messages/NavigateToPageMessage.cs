/*
 * Carries the page Type to navigate to, set at construction.
 */
using System;

namespace Gatekeeper.Messages
{
	public class NavigateToPageMessage
	{
		public Type PageType { get; set; }

		public NavigateToPageMessage(Type pageType)
		{
			PageType = pageType;
		}
	}
}
