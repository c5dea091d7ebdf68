/* The native C API that MixedDLL calls: one exported variable and one exported function. */

int nNativeDLL = 0;

/* Counts its calls in nNativeDLL and returns the new count. */
int fnNativeDLL(void) {
    return ++nNativeDLL;
}
