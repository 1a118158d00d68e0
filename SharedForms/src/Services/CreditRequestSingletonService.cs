/*
 * Keeps one shared credit-request selection: the chosen SelfCreditOrder and the text shown for it.
 * It starts with no order and the text "Select An Order", and each setter notifies only when the
 * value changes.
 */
using System.ComponentModel;
using BELLERIA.Data;
namespace SharedForms.Services
{
public class CreditRequestSingletonService : INotifyPropertyChanged
{
    private SelfCreditOrder orderCR = null;
    private string orderValue = "Select An Order";

    /// <summary>
    /// The constructor is private so that Instance is the only way to get the object.
    /// </summary>
    private CreditRequestSingletonService()
    {
    }

    public string OrderValue
    {
        get => orderValue;
        set
        {
            if (string.Equals(this.orderValue, value))
                return;

            this.orderValue = value;
            this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.OrderValue)));
        }
    }

    public SelfCreditOrder OrderCR
    {
        get => this.orderCR;
        set
        {
            if (object.Equals(this.orderCR, value))
                return;

            this.orderCR = value;
            this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.OrderCR)));
        }
    }

    private static CreditRequestSingletonService instance = null;
    /// <summary>
    /// The instance is created on first access and kept afterwards, so every caller shares the same
    /// selection.
    /// </summary>
    public static CreditRequestSingletonService Instance
    {
        get
        {
            if (instance == null)
                instance = new CreditRequestSingletonService();
            return instance;
        }
    }    

    public event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
    => PropertyChanged?.Invoke(this, eventArgs);
}
}
