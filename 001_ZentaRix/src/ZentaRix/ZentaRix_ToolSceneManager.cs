namespace ZentaRix
{
}
