/*
 * Single-method contract that accepts text for an accessibility announcement to speak.
 */
namespace Shared.Forms.Interfaces
{
    public interface IAccessibilityManager
    {
        void sendAccessibility(string speakText);
    }
}
