//工具
public static class Tool
{
    private const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

    //生成n位随机码（字母和数字）
    public static string GenerateCheckCode(int n)
    {
        char[] code = new char[n];
        for (int i = 0; i < n; i++)
        {
            // Integer Range excludes the max, so indexes run from 0 to 61 over the 62 characters;
            // an n of 0 gives an empty string.
            code[i] = chars[UnityEngine.Random.Range(0, chars.Length)];
        }
        return new string(code);
    }
}
