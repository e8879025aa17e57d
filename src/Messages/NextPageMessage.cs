/*
 * Carries no data; the message's type alone is its content.
 */
namespace Gatekeeper.Messages
{
	public class NextPageMessage
	{
		public NextPageMessage()
		{
		}
	}
}
