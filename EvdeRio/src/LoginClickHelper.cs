/*
 * Forwards an add-to-cart login click to the activity it was built with. That activity must
 * implement IOnLoginBtnClicked or the constructor throws InvalidCastException, and the sender must
 * be an AddToCartProduct.
 */
using AndroidX.AppCompat.App;
using static EvdeRio.HelperMethods;

namespace EvdeRio
{
    public class LoginClickHelper
    {
        public IOnLoginBtnClicked loginBtnCLickHandler;
        AppCompatActivity context;

        public LoginClickHelper(AppCompatActivity context)
        {
            this.context = context;
            loginBtnCLickHandler = (IOnLoginBtnClicked)context;
        }
        
        public void AddTocartObj_LoginBtnClick(object sender, AccessMode mode)
        {

            AddToCartProduct _addToCartProduct = (AddToCartProduct)sender;
            loginBtnCLickHandler.OnLoginBtnClicked(_addToCartProduct, mode);
        }
    }
}
