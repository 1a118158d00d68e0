/*
 * Bundles the product, home product and tapped button for add-to-cart commands.
 */
using BELLERIA.Data;
using SharedForms.Controls;
namespace SharedForms.Models
{
public class AnimationButtonParams
{
    public Product Product{get;set;}
    public HomeProduct HomeProduct{get;set;}
    public AnimationButtonControl Sender{get;set;}
}
}
