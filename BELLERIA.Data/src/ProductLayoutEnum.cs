/*
 * Product page layouts numbered from 1, so the default 0 matches no member.
 */
namespace BELLERIA.Data
{
    public enum ProductLayoutEnum
    {
        Perishable = 1, 
        Composite, 
        Wine,
        CompositePlus,
        PartyPlatter,
        MultiItemMeal,
        MealLayout,
        NewWine,
        Configured,
	    /// <summary>
	    /// HolidayMeal comes last and has value 10.
	    /// </summary>
	    HolidayMeal
	}
}
