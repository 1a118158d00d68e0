/*
 * Group item kinds; CouponSavings is set to 4, so no member has 3.
 */
namespace BELLERIA.Data
{
 public enum GroupItemType
    {
        GroupItemTypeNone,
            GroupItemTypeCategory,
            GroupItemTypeDepartment,
            GroupItemTypeCouponSavings = 4
        
};
}
