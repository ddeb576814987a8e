/*
 * Lists the two directions a splitter algorithm can run: forward and backward.
 */
namespace Telvalor.Desktop.Services.Splitter;

public enum SplitterAlgorithmDirection
{
    Forward,
    Backward
}
