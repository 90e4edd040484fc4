/*
 * Builds the protobuf file descriptor for camdata.proto once, in the static constructor, and
 * exposes it through the Descriptor property. The constructor decodes an embedded base64 blob and
 * hands it to FileDescriptor.FromGeneratedCode together with CLR type info that binds the CAMDATA
 * and CAMDATA_ARRAY classes and their parsers to property names. The runtime runs the static
 * constructor before Descriptor is first read, so callers need no setup call.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  /// <summary>Holder for reflection information generated from camdata.proto</summary>
  public static class CamdataReflection {
    #region Descriptor
    /// <summary>File descriptor for camdata.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor and never changed afterwards.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static CamdataReflection() {
      // The concatenated parts form one base64 string, which decodes to the serialized descriptor
      // bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cg1jYW1kYXRhLnByb3RvEgp1RnJhbWV3b3JrIoQCCgdDQU1EQVRBEgoKAmlk",
            "GAEgASgNEg0KBWdyb3VwGAIgASgNEgwKBG5hbWUYAyABKAkSEQoJY2FtX29y",
            "ZGVyGAQgASgNEgwKBHRpbWUYBSABKA0SDwoHaXNfbG9vcBgGIAEoDRISCgp4",
            "X3Bvc2l0aW9uGAcgASgCEhIKCnlfcG9zaXRpb24YCCABKAISDQoFc2NhbGUY",
            "CSABKAISFAoMbm9ybWFsX3NwZWVkGAogASgNEhIKCnNob3dfcG9pbnQYCyAB",
            "KAkSFwoPcG9pbnRfd2F2ZV9pdGVtGAwgASgJEhEKCXdhdmVfaXRlbRgNIAEo",
            "CRIRCglza2lsbHRpbWUYDiABKAkiMwoNQ0FNREFUQV9BUlJBWRIiCgVpdGVt",
            "cxgBIAMoCzITLnVGcmFtZXdvcmsuQ0FNREFUQWIGcHJvdG8z"));
      // No dependency descriptors are passed. Each property-name array must follow the field order
      // of its message in the descriptor.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.CAMDATA), global::UFramework.CAMDATA.Parser, new[]{ "Id", "Group", "Name", "CamOrder", "Time", "IsLoop", "XPosition", "YPosition", "Scale", "NormalSpeed", "ShowPoint", "PointWaveItem", "WaveItem", "Skilltime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.CAMDATA_ARRAY), global::UFramework.CAMDATA_ARRAY.Parser, new[]{ "Items" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
