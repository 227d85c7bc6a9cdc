/*
 * Helpers for showing a model object as text and for tracing attribute changes.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Eco.ModelLayer;
using Eco.ObjectRepresentation;
using Eco.Services;
using Eco.UmlRt;
using Eco.ModelLayer.Bds;

namespace SupportStuff
{
  [TUnitName("SupportStuff")]
  public partial class listener: TraceListener
  {
  }

}

namespace SupportStuff.Units
{
  public sealed class SupportStuff
  {
    //
    // Show a text representation of a model object
    //
    public static string DefaultStringRep(IObject obj)
    {
      string __Result = default(string);
      IOclService oqs;
      IElement ctx;
      Object any;

      oqs = EcoServiceHelper.GetOclService(obj);
      // Evaluates the OCL DefaultStringRepresentation expression of the object's class against
      // obj. The casts require obj to be an IObjectContainer whose EcoClass is an IClass.
      ctx = oqs.Evaluate(obj, ((IClass)((IObjectContainer)obj).UmlClass.EcoClass).DefaultStringRepresentation);
      any = ctx.AsObject;
      __Result = any.ToString();
      return __Result;
    }


    //
    // Logga ändringar
    //
    public static void LogAttributeChange(string AttrName, string Obj, string oldvalue, string newValue)
    {
      // Example: ("Name", "Customer 7", "a", "b") traces Changing Name (Customer 7) from "a" to
      // "b" in the "merge" category.
      Trace.WriteLine(String.Format("Changing {0} ({1}) from \"{2}\" to \"{3}\"", AttrName, Obj, oldvalue, newValue), "merge");
    }
  }

}
