public class AudioSourceProxy : ComponentProxy
{
}
