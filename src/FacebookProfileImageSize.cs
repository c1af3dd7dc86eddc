/// <summary>
/// Profile image size choices, with lowercase names and implicit values 0 to 3.
/// </summary>
public enum FacebookProfileImageSize {
	large,
	normal,
	small,
	square
}
