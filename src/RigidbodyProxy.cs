public class RigidbodyProxy : ComponentProxy
{
}
