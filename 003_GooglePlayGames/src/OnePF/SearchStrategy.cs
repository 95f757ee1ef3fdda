/*
 * OnePF search strategies: installer, best fit, or installer followed by best fit.
 */
namespace OnePF {
    public enum SearchStrategy {
        INSTALLER,
        BEST_FIT,
        INSTALLER_THEN_BEST_FIT
    }
}
