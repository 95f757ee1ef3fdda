/*
 * Coroutine loader: Load returns an IEnumerator, and Value, isError and Error hold the outcome.
 */
using System.Collections;

public interface IInternalURILoader<out T> {

	T Value { get; }

	bool isError { get; }

	string Error { get; }

	IEnumerator Load(string URI);
}
