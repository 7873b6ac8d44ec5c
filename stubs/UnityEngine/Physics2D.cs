// A stand-in for the Unity engine: the plainest 2D physics (gravity, static colliders, contacts, box casts).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        private const float Margen = 0.0001f, Toque = 0.01f;
        public static Vector2 gravity = new Vector2(0, -9.81f);
        public static bool queriesStartInColliders = true;
        internal static HashSet<(Collider2D, Collider2D)> contactos = new HashSet<(Collider2D, Collider2D)>();

        private static List<Collider2D> Colliders() =>
            GameObject.Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        // How far two boxes overlap along x and y; below 0 they stand apart.
        private static Vector2 Solape(Bounds a, Bounds b) =>
            new Vector2((a.size.x + b.size.x) / 2 - Mathf.Abs(a.center.x - b.center.x), (a.size.y + b.size.y) / 2 - Mathf.Abs(a.center.y - b.center.y));

        private static bool Solapan(Bounds a, Bounds b) => Solape(a, b).x > Margen && Solape(a, b).y > Margen;

        // The unit axis of least overlap, pointing from the other towards the receiver.
        private static Vector2 Normal(Collider2D receptor, Collider2D otro)
        {
            Vector2 s = Solape(receptor.bounds, otro.bounds), d = receptor.bounds.center - otro.bounds.center;
            return s.x < s.y ? new Vector2(d.x < 0 ? -1 : 1, 0) : new Vector2(0, d.y < 0 ? -1 : 1);
        }

        // The body a collider moves with: its object's, else its parent's (a sword on the hero is part of him).
        private static Rigidbody2D Cuerpo(Collider2D c) => c.GetComponent<Rigidbody2D>() ?? c.transform.parent?.GetComponent<Rigidbody2D>();

        internal static void Simulate()
        {
            var colliders = Colliders();
            var fijos = colliders.Where(c => !c.isTrigger && !Cuerpo(c)).ToList();
            foreach (var cuerpo in GameObject.Live().Select(g => g.GetComponent<Rigidbody2D>()).Where(r => r != null).ToList())
            {
                cuerpo.velocity += gravity * (cuerpo.gravityScale * Host.Paso);
                cuerpo.transform.position += (Vector3)(cuerpo.velocity * Host.Paso);
                foreach (var propio in colliders.Where(c => c.gameObject == cuerpo.gameObject && !c.isTrigger))
                {
                    foreach (var fijo in fijos.Where(f => Solapan(propio.bounds, f.bounds)))
                    {
                        Vector2 s = Solape(propio.bounds, fijo.bounds), n = Normal(propio, fijo);
                        if (n.x != 0) cuerpo.velocity.x = 0; else cuerpo.velocity.y = 0;
                        cuerpo.transform.position += new Vector3(n.x * s.x, n.y * s.y, 0);
                    }
                }
            }
            var ahora = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    var s = Solape(a.bounds, b.bounds);
                    if (a.gameObject != b.gameObject && Cuerpo(a) != Cuerpo(b) && s.x >= -Toque && s.y >= -Toque) ahora.Add(contactos.Contains((b, a)) ? (b, a) : (a, b));
                }
            var anteriores = contactos;
            contactos = ahora;
            foreach (var (a, b) in ahora.Where(p => !anteriores.Contains(p)).ToList())
            {
                if (a.isTrigger || b.isTrigger) { Enviar(a, "OnTriggerEnter2D", b); Enviar(b, "OnTriggerEnter2D", a); }
                else { Enviar(a, "OnCollisionEnter2D", Choque(a, b)); Enviar(b, "OnCollisionEnter2D", Choque(b, a)); }
            }
            foreach (var (a, b) in anteriores.Where(p => !ahora.Contains(p) && !p.Item1.isTrigger && !p.Item2.isTrigger))
            {
                Enviar(a, "OnCollisionExit2D", Choque(a, b)); Enviar(b, "OnCollisionExit2D", Choque(b, a));
            }
        }

        private static Collision2D Choque(Collider2D receptor, Collider2D otro) => new Collision2D { collider = otro, normal = Normal(receptor, otro) };

        private static void Enviar(Collider2D receptor, string mensaje, object argumento)
        {
            if (receptor.destroyed) return;
            foreach (var m in receptor.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Send(mensaje, argumento);
        }

        // Hits an enabled, solid collider in the swept box; one that the box overlaps where it starts only while queriesStartInColliders.
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance)
        {
            Vector2 fin = origin + direction * distance;
            var inicio = new Bounds(origin, size);
            var barrido = new Bounds((origin + fin) * 0.5f, new Vector2(size.x + Mathf.Abs(fin.x - origin.x), size.y + Mathf.Abs(fin.y - origin.y)));
            var golpe = Colliders().FirstOrDefault(c => !c.isTrigger && (queriesStartInColliders || !Solapan(inicio, c.bounds)) && Solapan(barrido, c.bounds));
            return new RaycastHit2D { collider = golpe };
        }
    }
}
