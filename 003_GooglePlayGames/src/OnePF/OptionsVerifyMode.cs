/*
 * OnePF options verification modes: everything, skip, or only known.
 */
namespace OnePF {
    public enum OptionsVerifyMode {
        VERIFY_EVERYTHING,
        VERIFY_SKIP,
        VERIFY_ONLY_KNOWN
    }
}
