/*
 * Holds two bindable list models: a credit-request order row with its selection image, and
 * Grouping, an ObservableCollection tagged with a Key for grouped list sections. Each setter
 * compares before assigning, so PropertyChanged fires only on an actual change.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
namespace SharedForms.Models
{
using BELLERIA.Data;
public class CreditRequestOrderSelectionModel : INotifyPropertyChanged
{
    private SelfCreditOrder selfCreditOrder;
    public SelfCreditOrder SelfCreditOrder
    {
        get => selfCreditOrder;
        set
        {
            if (object.Equals(this.selfCreditOrder, value))
                return;

            this.selfCreditOrder = value;
            this.OnPropertyChanged(nameof(this.SelfCreditOrder));
        }
    }

    private string selectionImage;
    public string SelectionImage
    {
        get => selectionImage;
        set
        {
            if (string.Equals(this.selectionImage, value))
                return;

            this.selectionImage = value;
            this.OnPropertyChanged(nameof(this.SelectionImage));
        }
    }
    public event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
    => PropertyChanged?.Invoke (this, new PropertyChangedEventArgs(propertyName));
}

public class Grouping<K, T> : ObservableCollection<T>
{
    public K Key
    {
        get { return key; }
        private set
        {
            if (Equals(key, value))
                return;
            key = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Key)));
        }
    }
    private K key;

    /// <summary>
    /// Items are copied into the underlying Items list, which raises no collection-change events.
    /// Later changes to the source list therefore do not reach the group, and MeViewModel relies on
    /// this when it clears its Titles list after each group.
    /// </summary>
    public Grouping(K key, List<T> items)
    {
        Key = key;
        foreach (var item in items)
            this.Items.Add(item);
    }
}
}
