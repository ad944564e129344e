/*
 * Declares the handler signature for action bar drawer change events.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Views;

namespace VELSAVEL
{
  public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
}
