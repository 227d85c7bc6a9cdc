using System;

// The copies of four BDE enums (built from 019's Units/Elrevia.VclBdeRtl.cs) and of the Db unit's
// TLoginEvent (built from 045's TFieldType.cs), moved here unchanged from Elrevia.Vcl.Forward.cs so
// that this file can be left out of the build.
namespace Elrevia.Vcl
{
  /// <summary>
  /// cbrUSEDEF is zero, so an unassigned or default-initialized result means "use default".
  /// </summary>
  public enum CBRType : uint
  {
    cbrUSEDEF = 0,
    cbrCONTINUE = 0x1,
    cbrABORT = 0x2,
    cbrCHKINPUT = 0x3,
    cbrYES = 0x4,
    cbrNO = 0x5,
    cbrPARTIALASSIST = 0x6,
    cbrSKIP = 0x7,
    cbrRETRY = 0x8
  }

  /// <summary>
  /// Reserved slots keep later members at their fixed numbers. Do not remove them or the values
  /// shift.
  /// </summary>
  public enum CBType : uint
  {
    cbGENERAL = 0,
    cbRESERVED1 = 0x1,
    cbRESERVED2 = 0x2,
    cbINPUTREQ = 0x3,
    cbRESERVED4 = 0x4,
    cbRESERVED5 = 0x5,
    cbBATCHRESULT = 0x6,
    cbRESERVED7 = 0x7,
    cbRESTRUCTURE = 0x8,
    cbRESERVED9 = 0x9,
    cbRESERVED10 = 0xa,
    cbRESERVED11 = 0xb,
    cbRESERVED12 = 0xc,
    cbRESERVED13 = 0xd,
    cbRESERVED14 = 0xe,
    cbRESERVED15 = 0xf,
    cbRESERVED16 = 0x10,
    cbRESERVED17 = 0x11,
    cbTABLECHANGED = 0x12,
    cbRESERVED19 = 0x13,
    cbCANCELQRY = 0x14,
    cbSERVERCALL = 0x15,
    cbRESERVED22 = 0x16,
    cbGENPROGRESS = 0x17,
    cbDBASELOGIN = 0x18,
    cbDELAYEDUPD = 0x19,
    cbFIELDRECALC = 0x1a,
    cbTRACE = 0x1b,
    cbDBLOGIN = 0x1c,
    cbDETACHNOTIFY = 0x1d,
    /// <summary>
    /// This member is the count of callback types, 30. It must stay last, equal to the highest type
    /// plus one.
    /// </summary>
    cbNBROFCBS = 0x1e
  }

  public enum FLDRights : uint
  {
    fldrREADWRITE = 0,
    fldrREADONLY = 1,
    fldrNONE = 2,
    fldrUNKNOWN = 3
  }

  public enum FLDVchk : uint
  {
    fldvNOCHECKS = 0,
    fldvHASCHECKS = 1,
    fldvUNKNOWN = 2
  }

  public delegate void TLoginEvent(object Sender, string Username, string Password);
}
