using System;
using Android.Runtime;
using Java.Interop;
using Android.Graphics.Drawables;

namespace Com.Boldchat.Sdk.Utils {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.sdk.utils']/interface[@name='DrawableReadyListener']"
	[Register ("com/boldchat/sdk/utils/DrawableReadyListener", "", "Com.Boldchat.Sdk.Utils.IDrawableReadyListenerInvoker")]
	public interface IDrawableReadyListener : IJavaObject, IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk.utils']/interface[@name='DrawableReadyListener']/method[@name='onDrawableLoadFailed' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onDrawableLoadFailed", "(Ljava/lang/String;)V", "GetOnDrawableLoadFailed_Ljava_lang_String_Handler:Com.Boldchat.Sdk.Utils.IDrawableReadyListenerInvoker, Com.Boldchat.Sdk")]
		void OnDrawableLoadFailed (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk.utils']/interface[@name='DrawableReadyListener']/method[@name='onDrawableReady' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.graphics.drawable.Drawable']]"
		[Register ("onDrawableReady", "(Ljava/lang/String;Landroid/graphics/drawable/Drawable;)V", "GetOnDrawableReady_Ljava_lang_String_Landroid_graphics_drawable_Drawable_Handler:Com.Boldchat.Sdk.Utils.IDrawableReadyListenerInvoker, Com.Boldchat.Sdk")]
		void OnDrawableReady (string? p0, Drawable? p1);

	}
}
