/// <summary>
/// Passes its message straight to the NamedBase constructor and adds nothing else.
/// </summary>
internal class NamedResource : NamedBase {

	public NamedResource(string message) : base(message) {
	}
											
}
