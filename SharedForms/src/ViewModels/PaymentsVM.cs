namespace SharedForms.ViewModels
{
    /// <summary>
    /// The binding context of a PaymentsPage made without a mode (PaymentsPage()). The page built
    /// with a mode binds to itself; this one starts with no payments and no commands.
    /// </summary>
    public class PaymentsVM
    {
    }
}
