/*
 * Social sign-in purposes, with int values 0 to 3 in order.
 */
namespace BELLERIA.Data
{
	public enum SocialServiceContext: int
	{
		CREATE, SIGNIN, LINK, UNLINK
	}
}
