/*
 * Contract for dialing a number, with a bool reporting the outcome.
 */
namespace Shared.Forms.Interfaces
{
    public interface IDialer
    {
        bool Dial(string number);
    }
}
