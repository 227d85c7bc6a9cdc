/*
 * Exposes an audit record from the underlying SDK as a .NET object. Each property forwards to the
 * wrapped SDK object and rethrows any Java Throwable as whatever Wrapper.Wrap builds from it.
 * Audit extends Item and hands the same SDK object to the base constructor, so inherited Item
 * members and these audit getters act on one shared instance.
 */
namespace Elrevia.StarTeam;

using System;

using Elrevia.StarTeam.Util.JSharp;

public class Audit : Item, ISecurableObject, ISecurable
{
  public static implicit operator com.quavavio.starteam.Audit(Audit? arg)
  {
    if (arg is not null)
    {
      return arg.m_impl;
    }
    return null;
  }

  /// <summary>
  /// Kept beside the base class's own reference so the audit getters can call SDK audit methods
  /// directly, without a cast.
  /// </summary>
  private com.quavavio.starteam.Audit? m_impl = null;

  public Audit(com.quavavio.starteam.Audit? impl)
      : base(impl)
  {
    m_impl = impl;
  }

  /// <summary>
  /// Unlike Item.Wrap, this builds an Audit directly instead of asking Wrapper to choose a type; a
  /// null SDK object yields null.
  /// </summary>
  public static Audit? Wrap(com.quavavio.starteam.Audit? impl)
  {
    if (impl is not null)
    {
      return new Audit(impl);
    }
    return null;
  }

  public string? ItemDescriptor
  {
    get
    {
      try
      {
        return m_impl!.getItemDescriptor();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public string? ItemDescriptor3
  {
    get
    {
      try
      {
        return m_impl!.getItemDescriptor3();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public string? ItemClassName
  {
    get
    {
      try
      {
        return m_impl!.getItemClassName();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public string? ItemClass2Name
  {
    get
    {
      try
      {
        return m_impl!.getItemClass2Name();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public string? ItemDescriptor2
  {
    get
    {
      try
      {
        return m_impl!.getItemDescriptor2();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }

  public string? ItemClass3Name
  {
    get
    {
      try
      {
        return m_impl!.getItemClass3Name();
      }
      catch (java.lang.Throwable e)
      {
        throw Wrapper.Wrap(e);
      }
    }
  }
}
