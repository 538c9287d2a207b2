// Generic custom interface for Godot Objects
// so that certain nodes can inherit from multiple classes,
// including my own!

public interface ISynenoNode
{
    void _ReadyGS();
    void _ProcessGS(double delta);
}
