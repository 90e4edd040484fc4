/*
 * Builds, on first use, the protobuf file descriptor describing INTERACTION_DATA and
 * INTERACTION_DATA_ARRAY, and exposes it through Descriptor. The static constructor decodes an
 * embedded base64 text into serialized descriptor bytes and binds each message type to its class,
 * its parser and its property names.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace UFramework {

  public static class InteractionDataReflection {
    #region Descriptor
    /// <summary>
    /// Assigned once in the static constructor, which runs before any access to Descriptor, so
    /// callers never see it unset.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    static InteractionDataReflection() {
      // The pieces are joined and then base64-decoded; splitting the text across lines does not
      // change the bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChZpbnRlcmFjdGlvbl9kYXRhLnByb3RvEgp1RnJhbWV3b3JrIpsBChBJTlRF",
            "UkFDVElPTl9EQVRBEgoKAmlkGAEgASgNEg4KBnJlbWFyaxgCIAEoCRIWCg5p",
            "bnRlcmFjdF9ncm91cBgDIAEoDRIRCglldmVudF9lbmQYBCABKA0SEQoJbWF4",
            "X3ZhbHVlGAUgASgNEg8KB21pbl9jYW0YBiABKAkSDwoHbWF4X2NhbRgHIAEo",
            "CRILCgNCR00YCCABKA0iRQoWSU5URVJBQ1RJT05fREFUQV9BUlJBWRIrCgVp",
            "dGVtcxgBIAMoCzIcLnVGcmFtZXdvcmsuSU5URVJBQ1RJT05fREFUQWIGcHJv",
            "dG8z"));
      // The empty array means no other descriptors are imported. The two type entries follow the
      // order of the message types in the descriptor, and each property-name array follows its
      // message's field order, so reflection maps every field to the right property.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.INTERACTION_DATA), global::UFramework.INTERACTION_DATA.Parser, new[]{ "Id", "Remark", "InteractGroup", "EventEnd", "MaxValue", "MinCam", "MaxCam", "BGM" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::UFramework.INTERACTION_DATA_ARRAY), global::UFramework.INTERACTION_DATA_ARRAY.Parser, new[]{ "Items" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
