// Stand-in for the old static JWT.JsonWebToken API the game calls; it hands on to the served JWT package's encoder.
using JWT.Algorithms;
using JWT.Serializers;

namespace JWT
{
    public enum JwtHashAlgorithm
    {
        HS256,
        HS384,
        HS512
    }

    public static class JsonWebToken
    {
        public static string Encode(object payload, string key, JwtHashAlgorithm algorithm)
        {
#pragma warning disable CS0618 // the package marks HMAC algorithms obsolete; the game signs with HS256
            IJwtAlgorithm alg;
            switch (algorithm)
            {
                case JwtHashAlgorithm.HS384: alg = new HMACSHA384Algorithm(); break;
                case JwtHashAlgorithm.HS512: alg = new HMACSHA512Algorithm(); break;
                default: alg = new HMACSHA256Algorithm(); break;
            }
#pragma warning restore CS0618
            IJwtEncoder encoder = new JwtEncoder(alg, new JsonNetSerializer(), new JwtBase64UrlEncoder());
            return encoder.Encode(payload, key);
        }
    }
}
