/*
 * Declares an empty public class with no fields, properties or methods.
 */
namespace EvdeRio.IOS.Forms {
    public class DeepLinkingDataProcessor {
    }
}
